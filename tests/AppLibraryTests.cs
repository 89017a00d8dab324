/*
 * xUnit tests that check the text fragments AppLibrary returns for building a map page. They cover
 * the page frame, each CSS layout, the legend, coordinate parsing and the timestamp. Most checks
 * use AssertInOrder, which requires substrings to appear in a given sequence rather than matching
 * whole strings.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace DXMapMaker.Tests
{
    public class AppLibraryTests
    {
        private readonly AppLibrary lib = new AppLibrary();

        /// <summary>
        /// The search resumes just past the end of each match. Parts must therefore appear in order
        /// without overlapping, and a part listed twice, such as "}", needs a separate later
        /// occurrence.
        /// </summary>
        private static void AssertInOrder(string text, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                int found = text.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, "\"" + part + "\" missing or out of order");
                at = found + part.Length;
            }
        }

        [Fact]
        public void PageFrameOpensTitleAndClosesMapFunctionScriptAndHead()
        {
            // Assembles the frame the way Program does, without the CSS, using "T" as the title.
            string head = lib.getHeaderTop() + "T</title>" + lib.getScriptSRC() + lib.getHeadEnd();
            Assert.StartsWith("<!DOCTYPE html>", head);
            // The tab-indented brace after the polyfill tag is the close of the initMap body,
            // which Program leaves open for the legend script.
            AssertInOrder(head, "<html>", "<head>", "<meta charset=\"utf-8\"/>", "<title>T</title>",
                "<script src=\"https://polyfill.io/v3/polyfill.min.js?features=default\"></script>",
                "\t}", "</script>", "</head>", "<body>");
        }

        [Fact]
        public void EachLayoutOpensAStyleBlockWithItsOwnRules()
        {
            // Every layout starts by opening a style block but does not close it; the caller
            // appends "</style>".
            string open = Environment.NewLine + "<style type=\"text/css\">";
            Assert.StartsWith(open, lib.getCSSBasic());
            AssertInOrder(lib.getCSSBasic(), "#map {   height: 100%; width: 100%;   }");
            Assert.StartsWith(open, lib.getCSSForEmbedded());
            AssertInOrder(lib.getCSSForEmbedded(), "#content", "width: 1000px;", "#map {", "height: 500px;", "width: 700px;");
            Assert.StartsWith(open, lib.getCSSForLeftSideBar());
            AssertInOrder(lib.getCSSForLeftSideBar(), "#sidebar", "float: left;", "#map");
            Assert.StartsWith(open, lib.getCSSForRightSideBar());
            AssertInOrder(lib.getCSSForRightSideBar(), "#sidebar", "float: right;", "#map");
            Assert.StartsWith(open, lib.getCSSBottomBar());
            AssertInOrder(lib.getCSSBottomBar(), "#map", ".as-table {", ".as-table-row {", "display: table-row;", "#content {");
        }

        [Fact]
        public void TopBarHasBasicMapRulesThenLeftCentreRightBlocksAtTwentySixtyTwenty()
        {
            string css = lib.getCSSTopBar();
            // The top-bar CSS begins with the entire basic CSS, style opening included, and then
            // adds its own blocks.
            Assert.StartsWith(lib.getCSSBasic(), css);
            // The "}" between blocks makes each width match inside its own block, not a later one.
            AssertInOrder(css, ".root {", ".header {", ".content {", "#wrapper {", "#row {",
                "#leftBlock {", "width:20%;", "}", "#centerBlock {", "width:60%;", "}", "#rightBlock {", "width:20%;", "}");
        }

        [Fact]
        public void LegendIsStyledAndPushedIntoTheGivenControlPosition()
        {
            AssertInOrder(lib.getLegendCSS(), "#legend {", "#legend h3 {", "#legend img {");
            string script = lib.getLegendScript("TOP_CENTER");
            AssertInOrder(script, "document.getElementById(\"legend\")", "for (const key in icons)",
                "legend.appendChild(div);", "map.controls[google.maps.ControlPosition.TOP_CENTER].push(legend);");
            // Order is checked because Program uses element 0 as the default position.
            Assert.Equal(new[] { "LEFT_BOTTOM", "LEFT_CENTER", "LEFT_TOP", "RIGHT_BOTTOM", "RIGHT_CENTER", "RIGHT_TOP", "TOP_CENTER", "BOTTOM_CENTER" },
                lib.getGoogleLegendPositions());
        }

        [Fact]
        public void CoordinateTypedAsTextComesBackAndOtherwiseIs1000()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the comma is the decimal separator. The results show that parsing
            // ignores the current culture: "-0.1278" is read, and "51,5074" is rejected. The
            // finally block restores the culture for other tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(-0.1278, lib.ConfirmValidCoordinate("-0.1278"));
                Assert.Equal(1000, lib.ConfirmValidCoordinate("51,5074"));
                Assert.Equal(1000, lib.ConfirmValidCoordinate(""));
                Assert.Equal(1000, lib.ConfirmValidCoordinate("north"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DateTimeStringIsTheCurrentTimeAsDateUnderscoreTime()
        {
            DateTime before = DateTime.Now;
            string dt = lib.getDateTimeString();
            DateTime after = DateTime.Now;
            DateTime parsed = DateTime.ParseExact(dt, "yyyyMMdd_HHmmss", CultureInfo.InvariantCulture);
            // The format drops fractions of a second, so the lower bound is truncated. For
            // example, a "before" time of 12:00:05.700 becomes 12:00:05.000, and a parsed 12:00:05
            // still passes.
            Assert.InRange(parsed, before.AddTicks(-(before.Ticks % TimeSpan.TicksPerSecond)), after);
        }
    }
}
