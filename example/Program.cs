using System;
using System.Collections.Generic;
using System.Reflection;

using TorneTec.Hbc.Attributes;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;

namespace torneTec.EIF.GUIHandler.Base.Example
{
	/// <summary>
	/// Does the host's part: fills a small kernel, asks it for the plug-in's parts by name and prints
	/// what they give.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			DataKernel Kernel = new DataKernel(Assembly.Load("torneTec.EIF.GUIHandler.Base"));
			// Page holds Title, Group and Footer; Group holds Text, which is visible on Page.
			Kernel.Relate("torneTec_EIF_GUIHandler_Objects_Visible", "Page", "Title", "Text", "Footer");
			Kernel.Relate("torneTec_EIF_GUIHandler_Objects_Available", "Page", "Title", "Group", "Footer");
			Kernel.Relate("torneTec_EIF_GUIHandler_Objects_Available", "Group", "Text");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "Title", "Page");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "Group", "Page");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "Footer", "Page");
			Kernel.Relate("torneTec_EIF_GUIHandler_Object_Parent", "Text", "Group");
			// Text can be dragged over Title and Footer, and Footer dropped on Page.
			Kernel.Relate("torneTec_EIF_GUIHandler_Dragover_Inverted", "Text", "Title", "Footer");
			Kernel.Relate("torneTec_EIF_GUIHandler_Dragover_Inverted", "Group", "Footer");
			Kernel.Relate("torneTec_EIF_GUIHandler_Dragdrop_Inverted", "Footer", "Page");

			Container Handle = new Container("Handle", "");
			Handle.Add(typeof(Access), Kernel.Access);
			IGenerator<object> InsertArea = Kernel.GetGenerator("torneTec_EIF_GUIHandler_InsertArea", Handle, new Container("Flags", ""));
			Console.WriteLine("InsertArea: (parent, lower bound, upper bound, generated area)");
			foreach (string Follower in new[] { null, "Text", "Footer" })
			{
				IObjectBase FollowerObject = null == Follower ? null : Kernel.Object(Follower);
				foreach (object Result in InsertArea.GenerateMultiple1(2, new List<object> { Kernel.Object("Page"), FollowerObject }))
				{
					Console.WriteLine("  before {0}: {1}", Follower ?? "(end)", Result);
				}
			}

			foreach (string Name in new[] { "torneTec_EIF_GUIHandler_Dragover_Inverting", "torneTec_EIF_GUIHandler_Dragdrop_Inverting" })
			{
				IRelationAccessor Relation = Kernel.GetRelationAccessor(Name);
				Console.WriteLine(Name);
				foreach (string Child in new[] { "Title", "Footer", "Page", "Text" })
				{
					Console.WriteLine("  {0}: [{1}]", Child, string.Join(", ", Relation.Children(Kernel.Object(Child))));
				}
			}
		}
	}
}
