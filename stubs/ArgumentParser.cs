// Stand-in for the common helper that matches an argument list against the argument schemas of a
// plug-in part.
using System;
using System.Collections;
using System.Linq;

namespace torneTec.EIF.Tools
{
	public static class ArgumentParser
	{
		/// <summary>
		/// Gives the index of the first set whose length is args.Count and whose every argument is an
		/// instance of its type, a null matching any reference type; -1 when none fits.
		/// </summary>
		public static int CheckArgumentSchema(IList args, Type[][] sets)
		{
			for (int i = 0; i < sets.Length; i++)
			{
				if (sets[i].Length == args.Count && sets[i].Select((Type, j) => null == args[j] ? !Type.IsValueType : Type.IsInstanceOfType(args[j])).All(Fits => Fits))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
