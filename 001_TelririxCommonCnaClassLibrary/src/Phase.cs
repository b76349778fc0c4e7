namespace Telririx.Common.CnaClassLibrary
{
	/// <summary>
	/// 位相定義
	/// </summary>
	public enum Phase
	{
		PHASE1,		//　P 1
		PHASE2,		//　P 2
		PHASE3,		//　P 3
		PHASE4,		//　P 4
		PHASE5,		//　P 5
		PHASE6,		//　P 6
		PHASE7,		//　P 7
		PHASE8,		//　P 8
		PHASE9,		//　P 9
		PHASE10,	//　P10
		PHASE11,	//　P11
		PHASE12,	//　P12
		PHASE13,	//　P13
		PHASE14,	//　P14
		PHASE15,	//　P15
		PHASE16		//　P16
	}
}
