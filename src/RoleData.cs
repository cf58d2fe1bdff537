using System;

/// <summary>
/// The cat's sprites under Manager.RolePath, one row of the Role table.
/// </summary>
[Serializable]
public class RoleData
{
    public string Name;
    public string IdlePath;
    public string JumpPath;
    public string DownPath;
    public string[] WalkPathArr = new string[0];
}
