/// <summary>
/// The type of MenuSysData.MessageBox, a field that nothing uses.
/// </summary>
public class GUIMessageBox
{
}
