/*
 * Converts a memory stream's written bytes to Base64 text and Base64 text back into a stream
 * rewound to its start.
 */
using System.IO;

namespace Dorsaren.Inf
{
  public class Base64StringStreamConvertor
  {
    public static string ConvertToBase64String(MemoryStream stream)
    {
      stream.Flush();
      stream.Seek(0, SeekOrigin.Begin);

      // GetBuffer returns the whole internal buffer, which may be longer than the data, so Length
      // limits encoding to the written bytes.
      return System.Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length);
    }

    public static Stream ConvertFromBase64String(string base64String)
    {
      byte[] inArray = System.Convert.FromBase64String(base64String);
      MemoryStream ms = new MemoryStream();

      ms.Write(inArray, 0, inArray.Length);
      ms.Seek(0, SeekOrigin.Begin);
      return ms;
    }
  }
}
