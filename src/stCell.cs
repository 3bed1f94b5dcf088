using UnityEngine;

/// <summary>
/// One stretch of the run's track. A class, so a cell taken from a list can be changed in place.
/// </summary>
public class stCell
{
    /// <summary>
    /// The power-up lying on this cell, or null when there is none.
    /// </summary>
    public stPowerUp PowerUp;
    public enCellType CellType;
}

/// <summary>
/// A power-up placed on a cell, shown by its pooled mesh.
/// </summary>
public class stPowerUp
{
    public GameObject mesh;
}
