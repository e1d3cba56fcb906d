/*
 * Declares an empty class that has no members or behavior.
 */
using UnityEngine;

namespace Fabric.Internal
{
	public class FabricSymbolLinker
	{
	}
}
