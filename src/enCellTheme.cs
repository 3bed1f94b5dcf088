/// <summary>
/// The scenery a cell is dressed in.
/// </summary>
public enum enCellTheme
{
    Default
}
