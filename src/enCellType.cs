/// <summary>
/// The kind of stretch of track a cell is. A ChavBash cell shows the chavs-bashed counter.
/// </summary>
public enum enCellType
{
    Normal,
    ChavBash
}
