/*
 * Lists tick-bar sizes whose numeric value equals the number in each name, from T1 = 1 up to T1000
 * = 1000, so a cast to int yields that number.
 */
namespace Common.Domain.TickCharts
{
	public enum TickBarVolume
	{
		T1 = 1,
		T2 = 2,
		T3 = 3,
		T4 = 4,
		T5 = 5,
		T6 = 6,
		T7 = 7,
		T8 = 8,
		T9 = 9,
		T10 = 10,

		T15 = 15,
		T20 = 20,
		T25 = 25,
		T30 = 30,
		T40 = 40,
		T50 = 50,
		T60 = 60,
		T80 = 80,
		T90 = 90,
		T100 = 100,

		T150 = 150,
		T200 = 200,
		T250 = 250,

		T300 = 300,

		T500 = 500,
		T750 = 750,
		T1000 = 1000
	}
}
