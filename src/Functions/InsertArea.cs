/*
 * Works out where a new area goes among a parent's visible child objects and returns a four-part
 * tuple: the parent (which may be replaced), a lower-bound child, an upper-bound child and the
 * generated area. Relation accessors come from the Handle container when it holds them under their
 * key, otherwise from the data aspect of its Access. There are three cases. With no visible
 * children, the bounds come from the parent's available children. Without a follower, the area
 * goes after the last visible child. With a follower, it goes before that follower. The counted
 * overload repeats the single calculation and collects the results.
 */
using System.Linq;
using System.Collections.Generic;

using torneTec.Common.Foundation.FundamentalTypes;

using TorneTec.Hbc.Attributes;
using TorneTec.Hbc.Data;

using torneTec.EIF;
using TorneTec.Hbc.Data.Helpers.Generator;
using System.Collections;

namespace torneTec.EIF.GUIHandler.Base.Functions
{
	public class InsertArea
	{
		/// <summary>
		/// Calls the single-area overload count times with identical arguments and gathers the
		/// results eagerly into a list, so a zero or negative count yields an empty list.
		/// </summary>
		public static IEnumerable<Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase>> Generate(Container Handle, int count, IObjectBase iObjectParent, IObjectBase iObjectFollower, Container  Flags)
		{
			List<Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase>> result = new List<Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase>>();
			for (int i = 0; i < count; i++)
			{
				result.Add(InsertArea.Generate(Handle, iObjectParent, iObjectFollower, Flags));
			}
			return result;
		}

		/// <param name="iObjectFollower">The generated area will be inserted before iObjectFollower</param>
		public static Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase> Generate(Container Handle, IObjectBase iObjectParent, IObjectBase iObjectFollower, Container  Flags)
		{
			// Access supplies the data aspect used as the fallback source for every relation
			// accessor below.
			Access access = Handle.Get<Access>();
			// The accessor is taken from Handle under its key when present; otherwise it is
			// created through the data aspect with Handle as context.
			IRelationAccessor ObjectsVisible = Handle.Get<IRelationAccessor>("torneTec_EIF_GUIHandler_Objects_Visible") ?? access.DataAspect.GetRelationAccessor("torneTec_EIF_GUIHandler_Objects_Visible", Handle);
			IRelationAccessor Available = Handle.Get<IRelationAccessor>("torneTec_EIF_GUIHandler_Objects_Available") ?? access.DataAspect.GetRelationAccessor("torneTec_EIF_GUIHandler_Objects_Available", Handle);
			IRelationAccessor Parent = Handle.Get<IRelationAccessor>("torneTec_EIF_GUIHandler_Object_Parent") ?? access.DataAspect.GetRelationAccessor("torneTec_EIF_GUIHandler_Object_Parent", Handle);
			if (null == Handle.Get<IRelationAccessor>("torneTec_EIF_GUIHandler_Objects_Available"))
			{
				access.DataAspect.GetRelationAccessor("torneTec_EIF_GUIHandler_Objects_Available", Handle);
			}

			// Copies the visible children into a list so that IndexOf and indexed access below
			// work on a fixed snapshot.
			List<IObjectBase> Children = new List<IObjectBase>(ObjectsVisible.Children(iObjectParent));
			IObjectBase MinChild = null;
			IObjectBase MaxChild = null;
			IObjectBase GeneratedArea = null;

			//There were NO children -> NEw Area will be appended 
			//If Available has children Available.Last() will ber returned else Available.First()
			if (0 == Children.Count)
			{
				var Available_Children = Available.Children(iObjectParent);
				if (!Available_Children.Any())
				{
					// With neither visible nor available children, even the parent slot is null,
					// so callers get an all-null tuple.
					return new Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase>(null, null, null, null);//No elements there  
				}
				// When there is only one available child, First and Last are the same object, so
				// MinChild equals MaxChild; GeneratedArea stays null in this branch.
				MinChild = Available_Children.FirstOrDefault();
				MaxChild = Available_Children.LastOrDefault() ?? MinChild;
			}
			//There are Children
			else
			{
				//No follower is given. The generated area will be inserted at the end of the Visbile-List.
				if (null == iObjectFollower)
				{
					// Builds the current-level relation over the parent's top nodes within
					// Available, combined with the Parent relation.
					IRelationAccessor Relation = access.DataAspect.GetRelationAccessor("torneTec_EIF_Objects_Current_Level", Handle, access.DataAspect.GetRelationAccessor("torneTec_EIF_TopNodes", Handle, iObjectParent, Available), Parent);

					var Available_Children = Available.Children(iObjectParent);
					// MinChild is the first related object of the last visible child, and MaxChild
					// is the parent's last available child; GeneratedArea stays null here.
					MinChild = Relation.Children(Children.LastOrDefault()).FirstOrDefault();
					MaxChild = Available_Children.LastOrDefault();
				}
				else
				{
					IObjectBase LeftChild = null;
					IObjectBase RightChild = null;

					List<IObjectBase> Children_Available = new List<IObjectBase>(Available.Children(iObjectParent));
					// i is the follower's position in the visible list.
					int i = Children.IndexOf(iObjectFollower);// New node will be inserted before Children[i]

					// When the follower is the first visible child, LeftChild stays null and the
					// original parent is kept.
					if (0 == i)
					{
						RightChild = Children[0];
					}
					else
					{
						LeftChild = Children[i - 1];
						RightChild = iObjectFollower;
						// Otherwise the parent is replaced by the left neighbour's first
						// Parent-relation child, and that parent's available children are
						// reloaded. The returned tuple carries this replaced parent. Example:
						// visible [A,B,C] with follower C gives i=2, LeftChild B and RightChild C.
						iObjectParent = Parent.Children(LeftChild).FirstOrDefault();
						Children_Available = new List<IObjectBase>(Available.Children(iObjectParent));
					}

					IRelationAccessor Relation = access.DataAspect.GetRelationAccessor("torneTec_EIF_Objects_Current_Level", Handle, access.DataAspect.GetRelationAccessor("torneTec_EIF_TopNodes", Handle, iObjectParent, Available), Parent);
					Relation.Children(LeftChild);
					Relation.Children(RightChild);

					// The left neighbour supplies the lower bound, and the follower supplies the
					// generated area.
					MinChild = Relation.Children(LeftChild).FirstOrDefault();
					GeneratedArea = Relation.Children(RightChild).FirstOrDefault();

					int newi = Children_Available.IndexOf(GeneratedArea);

					// MaxChild is the available child just before GeneratedArea. Example:
					// available [X,Y,Z] with GeneratedArea Z gives newi=2 and MaxChild Y. With
					// newi 0 or -1, MaxChild stays null.
					if (0 < newi)
					{
						MaxChild = Children_Available[newi - 1];
					}
				}
			}

			// Tuple order is parent, MinChild, MaxChild, GeneratedArea.
			return new Quadruple<IObjectBase, IObjectBase, IObjectBase, IObjectBase>(iObjectParent, MinChild, MaxChild, GeneratedArea);
		}

		/// <summary>
		/// Returns the same key under which the generator is registered.
		/// </summary>
		public override string ToString()
		{
			return "torneTec_EIF_GUIHandler_InsertArea";
		}
	}
}
