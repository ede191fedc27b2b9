/*
 * Checks the insert-area generator that the kernel finds by name, over a small tree built anew for
 * each test. Each call to Generate asks the kernel for a fresh generator from the handle and a
 * flags container, then compares the results by their printed text, a four-part tuple.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;

using Xunit;

namespace torneTec.EIF.GUIHandler.Base.Tests
{
	public class InsertAreaTests
	{
		readonly DataKernel Kernel = new DataKernel(Assembly.Load("torneTec.EIF.GUIHandler.Base"));
		readonly Container Handle = new Container("Handle", "");

		/// <summary>
		/// P holds A1, G and A3, G holds V, which is visible on P; E has available children only, N
		/// has none.
		/// </summary>
		public InsertAreaTests()
		{
			Kernel.Relate("torneTec_EIF_GUIHandler_Objects_Visible", "P", "A1", "V", "A3");
			Kernel.Relate("torneTec_EIF_GUIHandler_Objects_Available", "P", "A1", "G", "A3");
			Kernel.Relate("torneTec_EIF_GUIHandler_Objects_Available", "G", "V");
			Kernel.Relate("torneTec_EIF_GUIHandler_Objects_Available", "E", "X", "Y");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "A1", "P");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "G", "P");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "A3", "P");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "V", "G");
			// N is made with no relation at all, so it has neither visible nor available children.
			Kernel.Object("N");
			Handle.Add(typeof(Access), Kernel.Access);
		}

		IEnumerable<string> Generate(int n, params object[] args)
		{
			IGenerator<object> Generator = Kernel.GetGenerator("torneTec_EIF_GUIHandler_InsertArea", Handle, new Container("Flags", ""));
			return Generator.GenerateMultiple1(n, args).Select(Result => Result.ToString());
		}

		[Fact]
		public void GeneratorFromTheKernelGivesNResults()
		{
			// Before V among P's visible children comes A1, so each of the two results is expected
			// as (P, A1, A1, G).
			Assert.Equal(new[] { "(P, A1, A1, G)", "(P, A1, A1, G)" }, Generate(2, Kernel.Object("P"), Kernel.Object("V")));
		}

		[Theory]
		[InlineData("E", null, "(E, X, Y, )")]
		[InlineData("N", null, "(, , , )")]
		[InlineData("P", null, "(P, A3, A3, )")]
		[InlineData("P", "A1", "(P, , , A1)")]
		[InlineData("P", "A3", "(G, V, , )")]
		public void AreaIsPlacedByTheFollower(string parent, string follower, string expected)
		{
			// With follower A3, the visible child before it is V, whose parent is G, so the
			// expected area moves to (G, V, , ).
			Assert.Equal(new[] { expected }, Generate(1, Kernel.Object(parent), null == follower ? null : Kernel.Object(follower)));
		}

		[Fact]
		public void InvisibleFollowerThrowsAndNoCountGivesNothing()
		{
			// G is available under P but not visible there, so it cannot serve as a follower; a
			// count of zero gives no result.
			Assert.Throws<ArgumentOutOfRangeException>(() => Generate(1, Kernel.Object("P"), Kernel.Object("G")));
			Assert.Empty(Generate(0, Kernel.Object("P"), null));
		}

		[Fact]
		public void GeneratorRejectsOtherArgs()
		{
			// A handle without flags, or a call with only the parent, is refused with
			// NotSupportedException, which the kernel passes on unwrapped.
			Assert.Throws<NotSupportedException>(() => Kernel.GetGenerator("torneTec_EIF_GUIHandler_InsertArea", Handle));
			Assert.Throws<NotSupportedException>(() => Generate(1, Kernel.Object("P")));
		}
	}
}
