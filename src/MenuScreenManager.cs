/// <summary>
/// The type of MenuSysData.m_MenuManager, a field that nothing uses.
/// </summary>
public class MenuScreenManager
{
}
