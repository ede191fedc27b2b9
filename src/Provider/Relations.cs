/*
 * Supplies two relation accessors, one for dragover and one for dragdrop, each an
 * "torneTec_EIF_Inverted" accessor wrapped around the matching non-inverting relation. Each
 * provider accepts only an empty argument list. On its first such call, it builds the accessor
 * with a container holding the current Access and, under "DataKernel", the base Access. It caches
 * the result in a static field and returns that cached accessor on every later call.
 */
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;
using System.Collections;

namespace torneTec.EIF.GUIHandler.Base.Provider
{
	#region Relations

	[RelationAccessor("torneTec_EIF_GUIHandler_Dragover_Inverting")]
	[RelationAccessor("torneTec_EIF_GUIHandler_Dragdrop_Inverting")]
	public class Relations
	{
		/// <summary>
		/// Static caches shared by all callers: after the first call, any later initInfo is
		/// ignored.
		/// </summary>
		static IRelationAccessor iRelDragoverInvertedDefault;
		static IRelationAccessor iRelDragdropInvertedDefault;


		[RelationAccessorProvider("torneTec_EIF_GUIHandler_Dragover_Inverting")]
		public static IRelationAccessor DragoverInvertedRelation(IInitializationInfo initInfo, IList args)
		{
			if (args.Count == 0)
			{
				if (iRelDragoverInvertedDefault == null)
				{
					// The container gives the inverted relation both the current Access and the
					// base Access.
					Container Ctr = new Container("torneTec_EIF_GUIHandler_Base_Provider", "");
					Ctr.Add(typeof(Access), initInfo.Access);
					Ctr.Add("DataKernel", typeof(Access), initInfo.BaseAccess);
					iRelDragoverInvertedDefault = initInfo.Access.DataAspect.GetRelationAccessor("torneTec_EIF_Inverted", Ctr, initInfo.Access.DataAspect.GetRelationAccessor("torneTec_EIF_GUIHandler_Dragover_Inverted"));
				}
				return iRelDragoverInvertedDefault;
			}

			// Any non-empty argument list is rejected.
			throw new System.NotSupportedException();
		}


		[RelationAccessorProvider("torneTec_EIF_GUIHandler_Dragdrop_Inverting")]
		public static IRelationAccessor DragDropInvertedRelation(IInitializationInfo initInfo, IList args)
		{
			if (args.Count == 0)
			{
				if (iRelDragdropInvertedDefault == null)
				{
					Container Ctr = new Container("torneTec_EIF_GUIHandler_Base_Provider", "");
					Ctr.Add(typeof(Access), initInfo.Access);
					Ctr.Add("DataKernel", typeof(Access), initInfo.BaseAccess);
					iRelDragdropInvertedDefault = initInfo.Access.DataAspect.GetRelationAccessor("torneTec_EIF_Inverted", Ctr, initInfo.Access.DataAspect.GetRelationAccessor("torneTec_EIF_GUIHandler_Dragdrop_Inverted"));
				}
				return iRelDragdropInvertedDefault;
			}

			// As above, only the argument-free form is supported.
			throw new System.NotSupportedException();
		}
	}

	#endregion Relations
}
