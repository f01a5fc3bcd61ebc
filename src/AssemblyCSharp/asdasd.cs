/*
 * Declares an empty class with a constructor that does nothing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class asdasd
	{
		public asdasd ()
		{
		}
	}
}
