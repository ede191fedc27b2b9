// Stand-in for the data kernel that loads the plug-in: it holds named objects and the named,
// ordered relations that the host fills, and finds relations and generators by name through the
// attributes in the assemblies loaded into it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using TorneTec.Hbc.Attributes;

namespace TorneTec.Hbc.Data.Management
{
	public class DataKernel
	{
		/// <summary>
		/// The kernel's own access, handed to the providers as Access and BaseAccess.
		/// </summary>
		public readonly Access Access;

		/// <summary>
		/// The objects in the order they were made.
		/// </summary>
		public readonly List<IObjectBase> Objects = new List<IObjectBase>();

		readonly List<Assembly> Assemblies;
		readonly Dictionary<string, Dictionary<IObjectBase, List<IObjectBase>>> Stored = new Dictionary<string, Dictionary<IObjectBase, List<IObjectBase>>>();

		/// <param name="plugIns">The assemblies searched for parts beside the kernel's own.</param>
		public DataKernel(params Assembly[] plugIns)
		{
			Access = new Access(this);
			Assemblies = new List<Assembly>(plugIns) { typeof(DataKernel).Assembly };
		}

		/// <summary>
		/// Gives the object of that name, making it on the first ask.
		/// </summary>
		public IObjectBase Object(string name)
		{
			IObjectBase Found = Objects.Find(o => o.Name == name);
			if (null == Found)
			{
				Found = new DataObject(name);
				Objects.Add(Found);
			}
			return Found;
		}

		/// <summary>
		/// Appends the children to those of the parent in the stored relation.
		/// </summary>
		public void Relate(string relation, string parent, params string[] children)
		{
			if (!Stored.TryGetValue(relation, out var Map))
			{
				Stored[relation] = Map = new Dictionary<IObjectBase, List<IObjectBase>>();
			}
			IObjectBase Parent = Object(parent);
			if (!Map.TryGetValue(Parent, out var Children))
			{
				Map[Parent] = Children = new List<IObjectBase>();
			}
			Children.AddRange(children.Select(Object));
		}

		/// <summary>
		/// Gives the stored relation of that name, else the one that its provider makes from args.
		/// </summary>
		public IRelationAccessor GetRelationAccessor(string name, params object[] args)
		{
			if (Stored.TryGetValue(name, out var Map))
			{
				return new Relation(x => null != x && Map.TryGetValue(x, out var Children) ? Children : Enumerable.Empty<IObjectBase>());
			}
			return (IRelationAccessor)Provide(typeof(RelationAccessorAttribute), typeof(RelationAccessorProviderAttribute), name, args);
		}

		/// <summary>
		/// Gives the generator that its provider makes from args.
		/// </summary>
		public IGenerator<object> GetGenerator(string name, params object[] args)
		{
			return (IGenerator<object>)Provide(typeof(GeneratorAttribute), typeof(GeneratorProviderAttribute), name, args);
		}

		/// <summary>
		/// Calls the public static method marked provider(name) in a class marked part(name); what
		/// it throws comes through unwrapped.
		/// </summary>
		object Provide(Type part, Type provider, string name, object[] args)
		{
			foreach (Type Class in Assemblies.SelectMany(a => a.GetTypes()).Where(t => Named(t, part, name)))
			{
				MethodInfo Method = Class.GetMethods(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(m => Named(m, provider, name));
				if (null != Method)
				{
					return Method.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { new InitializationInfo { Access = Access, BaseAccess = Access }, args }, null);
				}
			}
			throw new KeyNotFoundException(name);
		}

		static bool Named(MemberInfo member, Type attribute, string name)
		{
			return member.GetCustomAttributes(attribute, false).Cast<PartAttribute>().Any(a => a.Name == name);
		}

		class InitializationInfo : IInitializationInfo
		{
			public Access Access { get; set; }
			public Access BaseAccess { get; set; }
		}

		/// <summary>
		/// An object of the kernel; it prints as its name.
		/// </summary>
		class DataObject : IObjectBase
		{
			public string Name { get; }

			public DataObject(string name)
			{ Name = name; }

			public override string ToString()
			{ return Name; }
		}
	}

	/// <summary>
	/// A relation whose children follow from a rule.
	/// </summary>
	class Relation : IRelationAccessor
	{
		readonly Func<IObjectBase, IEnumerable<IObjectBase>> Rule;

		public Relation(Func<IObjectBase, IEnumerable<IObjectBase>> rule)
		{ Rule = rule; }

		public IEnumerable<IObjectBase> Children(IObjectBase parent)
		{ return Rule(parent); }
	}
}
