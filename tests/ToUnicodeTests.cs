/*
 * Checks ToUnicode.GetCode against sample two-byte and one-byte codes, including two that map to
 * zero.
 */
using USEncoder;
using Xunit;

public class ToUnicodeTests
{
	[Fact]
	public void ShiftJisCodesGiveTheirUnicodeCodes()
	{
		Assert.Equal(0x3042, ToUnicode.GetCode(0x82A0));
		Assert.Equal(0x41, ToUnicode.GetCode(0x41));
		Assert.Equal(0x4E00, ToUnicode.GetCode(0x88EA));
		Assert.Equal(0, ToUnicode.GetCode(0x817F));
		Assert.Equal(0, ToUnicode.GetCode(0x4142));
	}
}
