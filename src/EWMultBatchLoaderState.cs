/*
 * Three states of a batch loader: waiting, loading and complete.
 */
using UnityEngine;


public enum EWMultBatchLoaderState
{
    Waiting = 0,
    Loading = 1,
    Complete = 2
}
