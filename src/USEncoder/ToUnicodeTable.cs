using System.Text;

namespace USEncoder {
  public partial class ToUnicode {
    // Fills table once from the Shift-JIS decoder: each one-byte and two-byte code gives the
    // Unicode code of the one character it decodes to, and 0 where it decodes to none.
    static ToUnicode() {
      Encoding sjis = (Encoding)CodePagesEncodingProvider.Instance.GetEncoding(932).Clone();
      sjis.DecoderFallback = new DecoderReplacementFallback("\uFFFF");
      table = new ushort[0x10000];
      for (int code = 0; code < 0x10000; code++) {
        byte[] bytes = code < 0x100 ? new byte[] { (byte)code } : new byte[] { (byte)(code >> 8), (byte)code };
        string s = sjis.GetString(bytes);
        if (s.Length == 1 && s[0] != '\uFFFF') {
          table[code] = s[0];
        }
      }
    }
  }
}
