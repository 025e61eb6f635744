using UnityEngine;

/// <summary>
/// Class for enabling multi selection of enum items as flags in inspector.
/// </summary>
public class EnumFlagsFieldAttribute : PropertyAttribute
{
}
