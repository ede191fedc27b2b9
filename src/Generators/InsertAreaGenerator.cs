/*
 * Adapts the InsertArea calculation to the generator interface. The typed generator takes two
 * Containers, Handle and Flags, at construction. Each call then takes a parent and a follower and
 * delegates to InsertArea.Generate. The object-typed wrapper forwards to it and re-exposes each
 * tuple as a plain object.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using torneTec.Common.Foundation.FundamentalTypes;

using TorneTec.Hbc.Attributes;
using TorneTec.Hbc.Data;

using torneTec.EIF;
using torneTec.EIF.Tools;
using torneTec.EIF.GUIHandler.Base.Functions;
using TorneTec.Hbc.Data.Helpers.Generator;


namespace torneTec.EIF.GUIHandler.Base.Generators
{
	public class InsertAreaGeneratorDummy : GeneratorBase<object>
	{
		InsertAreaGenerator Slave;
		public InsertAreaGeneratorDummy(IList args)
		{
			// The typed generator is built here, so any unsupported constructor arguments throw
			// while the wrapper is being constructed.
			Slave = new InsertAreaGenerator(args);
		}

		public override IEnumerable<object> GenerateMultiple1(int n, IList args)
		{
			List<object> r = new List<object>();
			// Each tuple is copied as object so the result fits IEnumerable<object>.
			foreach (var item in Slave.GenerateMultiple1(n, args))
			{
				r.Add(item);
			}

			return r;
		}
	}

	public class InsertAreaGenerator : GeneratorBase<Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase>>
	{
		/// <summary>
		/// Stays -1 until a schema matches; afterwards it selects the row of Usages checked on each
		/// call.
		/// </summary>
		int ParameterSetCurrent = -1;

		Access access;
		Container Handle;
		Container Flags;

		/// <summary>
		/// Only one parameter set exists: Handle container followed by Flags container.
		/// </summary>
		static Type[][] ParameterSets = {
	new Type[]{typeof(Container),typeof(Container)}
};	//InitializeParam
		/// <summary>
		/// Indexed first by parameter set, then by call signature; the single signature is parent
		/// then follower.
		/// </summary>
		static Type[][][] Usages = {
	new Type[][]{
		new Type[]{ typeof(IObjectBase),typeof(IObjectBase) }
		}
};	//GenerateMultiple1	


		public InsertAreaGenerator(IList args)
		{ InitializeParam(args); }

		public void InitializeParam(IList args)
		{
			ParameterSetCurrent = ArgumentParser.CheckArgumentSchema(args, ParameterSets);

			if (0 > ParameterSetCurrent)
			{ throw new System.NotSupportedException(); }

			switch (ParameterSetCurrent)
			{
				case 0:
					Handle = (Container)args[0];
					Flags = (Container)args[1];
					break;

				default:
					return;
			}

			access = Handle.Get<Access>();
		}


		void InitAccessors()
		{ }

		public override IEnumerable<Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase>> GenerateMultiple1(int n, IList args)
		{
			// Signature 0 maps args[0] to the parent and args[1] to the follower. Any other result
			// falls through to the exception.
			int Signature_Index = ArgumentParser.CheckArgumentSchema(args, Usages[ParameterSetCurrent]);
			switch (Signature_Index)
			{
				case 0: return InsertArea.Generate(Handle, n, (IObjectBase)args[0], (IObjectBase)args[1], Flags);
			}
			throw new System.NotSupportedException();
		}

		public override string ToString()
		{
			return "torneTec_EIF_Datahandler_OpcodeParser";
		}
	}
}
