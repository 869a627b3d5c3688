/*
 * Translates a 16-bit code by using it as an index into a static table.
 */
using UnityEngine;
using UnityEngine.UI;

namespace USEncoder {
  public partial class ToUnicode {
    static ushort[] table;
    public static ushort GetCode(ushort sjis_code) {
      // Codes past the table's length throw IndexOutOfRangeException.
      return table[sjis_code];
    }
  }
}
