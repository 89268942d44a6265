/*
 * Checks HealingPoint and SimpleHP arithmetic. Values are held as three-digit groups, lowest
 * first. They print as the top group plus one decimal and a degree letter: A for thousands, B for
 * millions, C for billions.
 */
using Xunit;

// Healing-point numbers, as PlayerData uses them.
public class HealingPointTests
{
	[Fact]
	public void AddsWithCarriesAndPrintsTheDegree()
	{
		var hp = new HealingPoint();
		hp.Add(new SimpleHP(1500));
		Assert.Equal("1.5A", hp.ToString());

		Assert.Equal("1.5A", new HealingPoint(1500).ToString());

		// 999.9A + 0.5A carries through two groups into B
		var big = new HealingPoint(new[] { 0, 900, 999 });
		// 999,900,000 plus 100,500 is 1,000,000,500, so the groups become 500, 0, 0 and 1.
		big.Add(new SimpleHP(100.5f, 1));
		Assert.Equal(new[] { 500, 0, 0, 1 }, big.Values.ToArray());
		Assert.Equal("1.0C", big.ToString());
	}

	[Fact]
	public void ComparesAndSubtractsWithABorrow()
	{
		var hp = new HealingPoint(new[] { 200, 0, 1 });
		Assert.True(hp.IsBiggerOrEqualThan(new SimpleHP(999.5f, 1)));
		Assert.False(hp.IsBiggerOrEqualThan(new SimpleHP(1.1f, 2)));

		// 1,000,200 minus 500,000 leaves 500,200. The next subtraction of 501,000 is too big, so
		// it returns false and changes nothing.
		Assert.True(hp.Subtract(new SimpleHP(0.5f, 2)));
		Assert.Equal(new[] { 200, 500, 0 }, hp.Values.ToArray());
		Assert.Equal("500.2A", hp.ToString());

		Assert.False(hp.Subtract(new SimpleHP(501, 1)));
		Assert.Equal("500.2A", hp.ToString());
	}

	[Fact]
	public void SimpleHpAddsAcrossDegreesAndMultiplies()
	{
		var hp = new SimpleHP(500);
		hp.Add(new SimpleHP(2.5f, 1));
		Assert.Equal("3.0A", hp.ToString());

		// 3,999 prints rounded to one decimal, as 4.0A.
		hp.Add(new SimpleHP(999));
		Assert.Equal("4.0A", hp.ToString());

		Assert.Equal("1.2B", hp.Mult(300).ToString());
		Assert.Equal("30", new SimpleHP(1).Mult(30).ToString());
	}
}
