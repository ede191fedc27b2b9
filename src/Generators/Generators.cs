/*
 * Registers the InsertArea generator key, whose provider ignores initInfo and wraps the given
 * arguments in an InsertAreaGeneratorDummy.
 */
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;

namespace torneTec.EIF.GUIHandler.Base.Generators
{
	#region Generators
	[Generator("torneTec_EIF_GUIHandler_InsertArea")]
	public class Generators
	{
		[GeneratorProvider("torneTec_EIF_GUIHandler_InsertArea")]
		public static IGenerator<object> InsertArea(IInitializationInfo initInfo, System.Collections.IList args)
		{ return new InsertAreaGeneratorDummy(args); }
	}

	#endregion Generators
}
