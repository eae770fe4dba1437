/*
 * Choices on retrieval: back to a pool, destroy, or destroy and unload.
 */
using UnityEngine;


public enum ERetrieveType
{
    ToPool, ToDestroy, ToDestroyAndUnLoad

}
