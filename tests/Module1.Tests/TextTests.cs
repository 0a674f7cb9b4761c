using Xunit;

public unsafe class TextTests
{
	[Fact]
	public void Probe()
	{
		std.bd* t = (std.bd*)Module1.@new(28U);
		Module1.dgs(t, 'x');
		Assert.Equal("x", Module1.UCStringToSystemString(t));
		Assert.Equal(1, Module1.initializedFlag);
	}
}
