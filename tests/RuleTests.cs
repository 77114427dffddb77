/*
 * Covers the parsing and naming rules of MVExpression, the version comparison and app id range of
 * MVVersionNumber, comment merging in MVComment and grid line counting in MVCoordSys, all without
 * a window.
 */
using System.IO;
using MVs2;
using Xunit;

public class RuleTests
{
    [Fact]
    public void NumbersAreReadWithADotAndWhole()
    {
        // Surrounding spaces are accepted and exponents are read, so " -1.5e3 " gives -1500.
        Assert.True(MVExpression.getDoubleFromString(" -1.5e3 ", out double d));
        Assert.Equal(-1500, d);
        Assert.True(MVExpression.getDoubleFromString(".5", out d));
        Assert.Equal(0.5, d);
        // Trailing text makes the call fail, yet d still holds the leading 12. A comma is not
        // taken as a decimal point, and empty input gives false with d at 0.
        Assert.False(MVExpression.getDoubleFromString("12abc", out d));
        Assert.Equal(12, d);
        Assert.False(MVExpression.getDoubleFromString("1,5", out d));
        Assert.False(MVExpression.getDoubleFromString("", out d));
        Assert.Equal(0, d);
    }

    [Fact]
    public void NameRules()
    {
        // Why returns the text that isValidName writes into rc, and an empty string means the name
        // passed.
        string Why(string name) { string rc = ""; MVExpression.isValidName(name, ref rc); return rc; }
        Assert.Equal("", Why("a_1"));
        Assert.Contains("Fehlender Variablenname", Why(""));
        Assert.Contains("zu lang (max: 16)", Why(new string('a', 17)));
        Assert.Contains("kein gültiger Name", Why("1a"));
        // Internal names are matched regardless of case, so "PI" is refused just as "pi" is in the
        // form test.
        Assert.Contains("intern verwendet", Why("PI"));
        // Outer spaces are trimmed and inner ones become underscores. prepareForProcessing drops
        // every space, tab and line break.
        Assert.Equal("my_var", MVExpression.getPreparedNameString(" my var "));
        Assert.Equal("sin(x)*2", MVExpression.prepareForProcessing(" sin( x )\r\n*\t2"));
        string rc2 = "";
        // Plot names may have 1 to 36 characters.
        Assert.True(MVExpression.isValidPlotName(new string('a', 36), ref rc2));
        Assert.False(MVExpression.isValidPlotName(new string('a', 37), ref rc2));
        Assert.False(MVExpression.isValidPlotName("", ref rc2));
    }

    [Fact]
    public void VersionsCompareByPartAndTheAppIdRange()
    {
        var v = new MVVersionNumber(1, 5, 9, 5);
        // The sign says which version is newer, and the size gives the first part that differs: 4
        // for major, 3 for minor, 2 for build and 1 for revision.
        Assert.Equal(0, MVVersionNumber.VersionCompare(v, new MVVersionNumber(1, 5, 9, 5)));
        Assert.Equal(4, MVVersionNumber.VersionCompare(new MVVersionNumber(2, 0, 0, 0), v));
        Assert.Equal(-3, MVVersionNumber.VersionCompare(new MVVersionNumber(1, 4, 99, 99), v));
        Assert.Equal(2, MVVersionNumber.VersionCompare(new MVVersionNumber(1, 5, 10, 0), v));
        Assert.Equal(-1, MVVersionNumber.VersionCompare(new MVVersionNumber(1, 5, 9, 4), v));

        // Writes a record with the given app id in the same layout as the saved file, then reads
        // it back from memory.
        bool Ours(int appId)
        {
            var s = new MemoryStream();
            var w = new BinaryWriter(s);
            w.Write(0); w.Write(appId); w.Write(999);
            s.Position = 0;
            var read = new MVVersionNumber();
            Assert.True(read.readFromFile(new BinaryReader(s)));
            return read.isThisApplication();
        }
        // Accepted app ids run from 9000 to 9199, both ends included.
        Assert.True(Ours(9000) && Ours(9199));
        Assert.False(Ours(8999) || Ours(9200));
    }

    [Fact]
    public void CommentsAreJoinedAndCut()
    {
        var c = new MVComment { commentsText = "a" };
        // extendBy never takes over the other comment's open flag, and empty text adds nothing,
        // not even a line break.
        c.extendBy(new MVComment { openCommentDialogAtLoad = true });
        Assert.Equal(("a", false), (c.commentsText, c.openCommentDialogAtLoad));
        c.extendBy(new MVComment { commentsText = "b", openCommentDialogAtLoad = true });
        Assert.Equal(("a\r\nb", false), (c.commentsText, c.openCommentDialogAtLoad));
        var empty = new MVComment();
        // An empty comment takes the other text without a leading line break.
        empty.extendBy(new MVComment { commentsText = "b" });
        Assert.Equal("b", empty.commentsText);
        // The joined text is cut to Const_MaxCommentTextLength, and the start is kept.
        c.extendBy(new MVComment { commentsText = new string('x', MVComment.Const_MaxCommentTextLength) });
        Assert.Equal(MVComment.Const_MaxCommentTextLength, c.commentsText.Length);
        Assert.StartsWith("a\r\nb\r\nx", c.commentsText);
    }

    [Fact]
    public void GridLinesAreCountedAsTheLoopsDrawThem()
    {
        var cs = new MVCoordSys();
        // The default x grid runs from -10 to 10 in steps of 1, which gives 21 lines. A delta of 0
        // gives no lines.
        Assert.Equal(21, cs.getNrOfGrid_xLines());   // -10, -9, ..., 10
        cs.grid_ydelta = 0;
        Assert.Equal(0, cs.getNrOfGrid_yLines());
        // A start beyond xmax leaves no lines.
        cs.grid_xstart = 11;
        Assert.Equal(0, cs.getNrOfGrid_xLines());
        cs.xStyle = MVCoordSys.mvCSStyle.LOGARITHM;
        cs.xmin = cs.grid_xstart = 1; cs.xmax = 100;
        // On a log axis the count is nine lines per decade plus the last one.
        Assert.Equal(19, cs.getNrOfGrid_xLines());   // 1, 2, ..., 10, 20, ..., 100
        cs.grid_xstart = 0;
        // A start of 0 on a log axis gives no lines.
        Assert.Equal(0, cs.getNrOfGrid_xLines());
    }
}
