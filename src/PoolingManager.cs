using UnityEngine;

/// <summary>
/// Keeps spawned objects for reuse instead of destroying them.
/// </summary>
public static class PoolingManager
{
    /// <summary>
    /// Hides the object so it can be shown again when it is next needed.
    /// </summary>
    public static void Recycle(GameObject obj)
    {
        obj.SetActive(false);
    }
}
