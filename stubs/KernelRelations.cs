// Stand-in for the data kernel's generic relations, which it finds by name like a plug-in's.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using TorneTec.Hbc.Attributes;

namespace TorneTec.Hbc.Data.Management
{
	[RelationAccessor("torneTec_EIF_TopNodes")]
	[RelationAccessor("torneTec_EIF_Objects_Current_Level")]
	[RelationAccessor("torneTec_EIF_Inverted")]
	public class KernelRelations
	{
		/// <summary>
		/// Args (handle, parent, available relation): holds the available children of the parent;
		/// Children(x) gives x when it is one of them, else nothing.
		/// </summary>
		[RelationAccessorProvider("torneTec_EIF_TopNodes")]
		public static IRelationAccessor TopNodes(IInitializationInfo initInfo, IList args)
		{
			List<IObjectBase> Nodes = new List<IObjectBase>(((IRelationAccessor)args[2]).Children((IObjectBase)args[1]));
			return new Relation(x => Nodes.Contains(x) ? new[] { x } : Enumerable.Empty<IObjectBase>());
		}

		/// <summary>
		/// Args (handle, top-nodes relation, parent relation): Children(x) gives the first of x, its
		/// parent, its parent's parent and so on that the top nodes hold; nothing when none is.
		/// </summary>
		[RelationAccessorProvider("torneTec_EIF_Objects_Current_Level")]
		public static IRelationAccessor CurrentLevel(IInitializationInfo initInfo, IList args)
		{
			IRelationAccessor TopNodes = (IRelationAccessor)args[1];
			IRelationAccessor Parent = (IRelationAccessor)args[2];
			return new Relation(x =>
			{
				for (; null != x; x = Parent.Children(x).FirstOrDefault())
				{
					if (TopNodes.Children(x).Any())
					{
						return new[] { x };
					}
				}
				return Enumerable.Empty<IObjectBase>();
			});
		}

		/// <summary>
		/// Args (container holding the base access under "DataKernel", relation): Children(x) gives
		/// every object of that kernel whose children in the relation include x, in the kernel's order.
		/// </summary>
		[RelationAccessorProvider("torneTec_EIF_Inverted")]
		public static IRelationAccessor Inverted(IInitializationInfo initInfo, IList args)
		{
			DataKernel Kernel = ((Container)args[0]).Get<Access>("DataKernel").DataAspect;
			IRelationAccessor Source = (IRelationAccessor)args[1];
			return new Relation(x => Kernel.Objects.Where(o => Source.Children(o).Contains(x)).ToList());
		}
	}
}
