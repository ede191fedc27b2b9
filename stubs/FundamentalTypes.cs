// Stand-in for the common foundation types that the plug-in uses.
namespace torneTec.Common.Foundation.FundamentalTypes
{
	/// <summary>
	/// Four values kept together; Item1 to Item4 read them back.
	/// </summary>
	public class Quadruple<T1, T2, T3, T4> : System.Tuple<T1, T2, T3, T4>
	{
		public Quadruple(T1 item1, T2 item2, T3 item3, T4 item4) : base(item1, item2, item3, item4)
		{
		}
	}
}
