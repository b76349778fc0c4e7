/*
 * Plain data holders: frame and field calculation parameters, plus a table of singular points that
 * each pair a data value with a frequency.
 */
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Common.MsuConverter
{
	public class ECS_SingularPoint
	{
		public int	 data;
		public uint	 freq;
	};

	public class ECS_CalcParameters
	{
		public int		min;
		public int		max;
		public uint		sys_clock;
		public uint		H_clock;
		public uint		offset;
	};

	public class ECS_Information
	{
		public ECS_CalcParameters  frame;
		public ECS_CalcParameters  field;
		public ECS_SingularPoint[] singular_table;
	}
}
