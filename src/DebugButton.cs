using UnityEngine;
using System;

/// <summary>
/// Empty component.
/// </summary>
public class DebugButton : MonoBehaviour
{
}

/// <summary>
/// Names a method plus a label and its arguments; can be applied more than once to the same
/// field.
/// </summary>
[AttributeUsage( AttributeTargets.Field, Inherited = true, AllowMultiple = true )]
public sealed class ButtonAttribute : PropertyAttribute
{
	public string Function { get; private set; }
	public string Name { get; private set; }
	public object[] Parameters { get; private set; }

	/// <summary>
	/// Parameters holds whatever was passed through params; with no extra arguments it is an empty
	/// array.
	/// </summary>
	public ButtonAttribute( string function, string name, params object[] parameters )
	{
		Function = function;
		Name = name;
		Parameters = parameters;
	}
}
