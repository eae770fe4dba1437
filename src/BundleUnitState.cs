/*
 * States a bundle unit can be in, from ready through to fully loaded.
 */
using UnityEngine;

public enum BundleUnitState
{
    READY, LOADING, LOAD_BUNDLE, LOAD_ASSET, LOAD_COMPLETED,

}
