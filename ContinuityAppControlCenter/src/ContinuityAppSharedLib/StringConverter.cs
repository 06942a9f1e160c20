/*
 * Encodes the text as UTF-8, converts those bytes to UTF-16 and decodes a new string; null input
 * throws.
 */
using System.Text;

namespace ContinuityAppSharedLib;

public class StringConverter {
  public static string Utf8ToUtf16(string s) {
    var srcBytes = Encoding.UTF8.GetBytes(s);
    var dstBytes = Encoding.Convert(Encoding.UTF8, Encoding.Unicode, srcBytes);
    return Encoding.Unicode.GetString(dstBytes);
  }
}
