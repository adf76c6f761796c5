/*
 * Checks how FMEOUtilities splits strings into a StringCollection and how it maps encoding names
 * to .NET encodings.
 */
using System.Collections.Specialized;
using Safe.FMEObjects;
using Xunit;

namespace Safe.FMEObjects.Tests
{
  public class UtilitiesTests
  {
    [Fact]
    public void CsvSplittingKeepsEmptyTokensAndStopsAfterNul()
    {
      StringCollection values = new StringCollection();
      // Both ',' and ';' split and the empty field is kept; the token holding NUL stays whole and
      // ',d' is dropped.
      new FMEOUtilities().AppendCSVStringToStringCollection(values, "a,,b;c\0x,d", ",;");
      Assert.Equal(new[] { "a", "", "b", "c\0x" }, SessionTests.Strings(values));
    }

    [Fact]
    public void TokenSplittingSkipsEmptyTokensAndStopsAtNul()
    {
      StringCollection values = new StringCollection();
      FMEOUtilities utilities = new FMEOUtilities();
      // Runs of spaces yield no empty tokens.
      utilities.AppendTokenizeStringToStringCollection(values, "a  b\0c d", " ");
      Assert.Equal(new[] { "a", "b\0c" }, SessionTests.Strings(values));

      values.Clear();
      // A token that starts with NUL is dropped as well.
      utilities.AppendTokenizeStringToStringCollection(values, "a \0b c", " ");
      Assert.Equal(new[] { "a" }, SessionTests.Strings(values));
    }

    [Fact]
    public void EncodingNamesFromTheListResolve()
    {
      Assert.Equal(1252, FMEOUtilities.ConvertToDotNetValueEncoding("cp1252").CodePage);
      Assert.Equal(932, FMEOUtilities.ConvertToDotNetValueEncoding("shift_jis").CodePage);
      Assert.Equal(65001, FMEOUtilities.ConvertToDotNetValueEncoding("utf-8").CodePage);
      // Names match case-sensitively: 'UTF-8' gives null, like an unknown name.
      Assert.Null(FMEOUtilities.ConvertToDotNetValueEncoding("UTF-8"));
      Assert.Null(FMEOUtilities.ConvertToDotNetValueEncoding("no-such-encoding"));
    }
  }
}
