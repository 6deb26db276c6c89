using System;

/// <summary>
/// Marks the field that holds an object's unique id in the scene, the key its saved data is found by.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class UniqueIdentifierAttribute : Attribute
{
}
