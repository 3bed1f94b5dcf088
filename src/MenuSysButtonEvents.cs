/// <summary>
/// Empty subclass of MenuSysData that adds no members of its own.
/// </summary>
public class MenuSysButtonEvents : MenuSysData {

}
