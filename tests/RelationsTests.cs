/*
 * Checks the two inverting relations, which the kernel builds through providers from the stored
 * inverted relations filled once in the static constructor. Each expected list is traced from
 * those three stored entries.
 */
using System;
using System.Reflection;

using TorneTec.Hbc.Data.Management;

using Xunit;

namespace torneTec.EIF.GUIHandler.Base.Tests
{
	/// <summary>
	/// The providers keep their first accessor in static fields, so these tests share one kernel.
	/// </summary>
	public class RelationsTests
	{
		static readonly DataKernel Kernel = new DataKernel(Assembly.Load("torneTec.EIF.GUIHandler.Base"));

		static RelationsTests()
		{
			Kernel.Relate("torneTec_EIF_GUIHandler_Dragover_Inverted", "A", "X", "Y");
			Kernel.Relate("torneTec_EIF_GUIHandler_Dragover_Inverted", "B", "Y");
			Kernel.Relate("torneTec_EIF_GUIHandler_Dragdrop_Inverted", "Y", "A");
		}

		static string Children(string relation, string child)
		{
			return string.Join(",", Kernel.GetRelationAccessor(relation).Children(Kernel.Object(child)));
		}

		[Fact]
		public void DragoverInvertingGivesEveryParent()
		{
			// Y is a child of both A and B, and A was made first, so it comes first; A is no one's
			// child, so it gives nothing.
			Assert.Equal("A,B", Children("torneTec_EIF_GUIHandler_Dragover_Inverting", "Y"));
			Assert.Equal("", Children("torneTec_EIF_GUIHandler_Dragover_Inverting", "A"));
		}

		[Fact]
		public void DragdropInvertingGivesTheParent()
		{
			// Dragdrop_Inverted holds A under Y, so inverting gives Y for A.
			Assert.Equal("Y", Children("torneTec_EIF_GUIHandler_Dragdrop_Inverting", "A"));
		}

		[Fact]
		public void InvertingRejectsArgs()
		{
			// The inverting names take no arguments, so passing an object is refused.
			Assert.Throws<NotSupportedException>(() => Kernel.GetRelationAccessor("torneTec_EIF_GUIHandler_Dragover_Inverting", Kernel.Object("A")));
			Assert.Throws<NotSupportedException>(() => Kernel.GetRelationAccessor("torneTec_EIF_GUIHandler_Dragdrop_Inverting", Kernel.Object("A")));
		}
	}
}
