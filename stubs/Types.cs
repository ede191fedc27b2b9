// Stand-in for the data kernel's types that the plug-in compiles against; the kernel itself is in
// DataKernel.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorneTec.Hbc.Attributes
{
	/// <summary>
	/// An object held by the data kernel.
	/// </summary>
	public interface IObjectBase
	{
		string Name { get; }
	}
}

namespace TorneTec.Hbc.Data
{
	using TorneTec.Hbc.Attributes;
	using TorneTec.Hbc.Data.Management;

	/// <summary>
	/// A relation from a parent to its ordered children.
	/// </summary>
	public interface IRelationAccessor
	{
		IEnumerable<IObjectBase> Children(IObjectBase parent);
	}

	public interface IGenerator<T>
	{
		/// <summary>
		/// Gives n results for the args of one call.
		/// </summary>
		IEnumerable<T> GenerateMultiple1(int n, IList args);
	}

	/// <summary>
	/// Values kept under their type and, where one is given, a name; a Get of what was never added
	/// gives null.
	/// </summary>
	public class Container
	{
		readonly Dictionary<(Type, string), object> Entries = new Dictionary<(Type, string), object>();

		/// <summary>
		/// The name and the description only label the container.
		/// </summary>
		public Container(string name, string description)
		{
		}

		public void Add(Type type, object value)
		{ Add(null, type, value); }

		public void Add(string name, Type type, object value)
		{ Entries[(type, name)] = value; }

		public T Get<T>()
		{ return Get<T>(null); }

		public T Get<T>(string name)
		{ return Entries.TryGetValue((typeof(T), name), out object Value) ? (T)Value : default(T); }
	}

	/// <summary>
	/// A way into the data kernel; its DataAspect is the kernel, which gives relations and generators.
	/// </summary>
	public class Access
	{
		public readonly DataKernel DataAspect;

		public Access(DataKernel dataAspect)
		{ DataAspect = dataAspect; }
	}
}

namespace TorneTec.Hbc.Data.Management
{
	/// <summary>
	/// What a provider method is handed: the access that asked and the kernel's own.
	/// </summary>
	public interface IInitializationInfo
	{
		Access Access { get; }
		Access BaseAccess { get; }
	}

	/// <summary>
	/// The name under which the kernel finds a part of a plug-in.
	/// </summary>
	public abstract class PartAttribute : Attribute
	{
		public readonly string Name;

		protected PartAttribute(string name)
		{ Name = name; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class GeneratorAttribute : PartAttribute
	{
		public GeneratorAttribute(string name) : base(name) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class GeneratorProviderAttribute : PartAttribute
	{
		public GeneratorProviderAttribute(string name) : base(name) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RelationAccessorAttribute : PartAttribute
	{
		public RelationAccessorAttribute(string name) : base(name) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RelationAccessorProviderAttribute : PartAttribute
	{
		public RelationAccessorProviderAttribute(string name) : base(name) { }
	}
}

namespace TorneTec.Hbc.Data.Helpers.Generator
{
	/// <summary>
	/// The base that a plug-in's generators derive from.
	/// </summary>
	public abstract class GeneratorBase<T> : IGenerator<T>
	{
		public abstract IEnumerable<T> GenerateMultiple1(int n, IList args);
	}
}
