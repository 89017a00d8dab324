/*
 * Produces the text pieces of a standalone HTML page that shows a Google map: the head opening, a
 * script tag, the head closing, CSS blocks for several page layouts, and a legend script with its
 * CSS. It also has helpers for legend positions, coordinate parsing and timestamps. Each method
 * only returns a string, so the caller concatenates them in order and supplies everything in
 * between. Every CSS method starts a style element without closing it, so the caller must write
 * the closing tag and any further rules.
 */
using System;
using System.Windows.Forms;

namespace DXMapMaker
{
    /// <summary>
    /// Stateless string builder whose methods can be called in any order and any number of times;
    /// page order comes from the caller's concatenation.
    /// </summary>
    public class AppLibrary
    {
        /// <summary>
        /// The result stops inside an open title element, so the caller writes the page title next
        /// and closes the title itself.
        /// </summary>
        public string getHeaderTop()
        {
            return "<!DOCTYPE html>" + Environment.NewLine +
                   "<html>" + Environment.NewLine +
                   "<head>" + Environment.NewLine +
                   "<meta charset=\"utf-8\"/>" + Environment.NewLine +
                   "<title>";
        }

        /// <summary>
        /// Returns a script tag that loads the polyfill.io bundle with its default feature set.
        /// </summary>
        public string getScriptSRC()
        {
            return "<script src=\"" + 
            "https://polyfill.io/v3/polyfill.min.js?features=default" + 
            "\"></script>";
        }

        /// <summary>
        /// The leading tab-indented closing brace ends a block the caller's map script left open.
        /// It is followed by the script and head closing tags, so this must come after all script
        /// text and before any body markup.
        /// </summary>
        public string getHeadEnd()
        {
            return "\t}" + Environment.NewLine +
            "</script>" + Environment.NewLine +
            "<!--- END SCRIPT -->" + Environment.NewLine +
            "</head>" + Environment.NewLine +
            "<body>" + Environment.NewLine;
        }        

        /// <summary>
        /// The emitted JavaScript expects three things to exist when it runs: a variable named
        /// icons whose values carry name and icon fields, a variable named map, and an element with
        /// id legend. For each icon entry it appends a div holding an img tag and the name, then
        /// docks the legend element on the map.
        /// </summary>
        public string getLegendScript(string legendPosition)
        {
            return Environment.NewLine + "\t\t<!--- Legend Script -->" + Environment.NewLine +
                   "\t\tconst legend = document.getElementById(\"legend\");" + Environment.NewLine +
                   "\t\tfor (const key in icons) {" + Environment.NewLine +
                   "\t\t\tconst type = icons[key]" + Environment.NewLine +
                   "\t\t\tconst name = type.name;" + Environment.NewLine +
                   "\t\t\tconst icon = type.icon;" + Environment.NewLine +
                   "\t\t\tconst div = document.createElement(\"div\");" + Environment.NewLine +
                   "\t\t\tdiv.innerHTML = '<img src=\"' + icon + '\"> ' + name;" + Environment.NewLine +
                   "\t\t\tlegend.appendChild(div);" + Environment.NewLine +
                   "\t\t}" + Environment.NewLine +

                   "\t\tmap.controls[google.maps.ControlPosition." + legendPosition + "].push(legend);" + Environment.NewLine;
        }

        /// <summary>
        /// Full-height body with no margin and a map filling the whole window; getCSSTopBar and
        /// getCSSBottomBar start from this block.
        /// </summary>
        public string getCSSBasic()
        {
            return Environment.NewLine + "<style type=\"text/css\">" +
            Environment.NewLine + "\tbody,html { height: 100%; margin: 0; padding: 0;    }" + 
            Environment.NewLine + Environment.NewLine + "\t#map {   height: 100%; width: 100%;   }";
        }



        /// <summary>
        /// Fixed-width layout: a 1000px white content column on a black full-width container,
        /// holding a 700 by 500 pixel bordered map floated left.
        /// </summary>
        public string getCSSForEmbedded()
        {
            return Environment.NewLine + "<style type=\"text/css\">" +
                                            Environment.NewLine + "\thtml, body {margin:0;padding:0;height:100%;}" +
                                            Environment.NewLine + "\t#container" +
                                            Environment.NewLine + "\t{" +
                                            Environment.NewLine + "\t\twidth: 100%;" +
                                            Environment.NewLine + "\t\tbackground: #000000;" +
                                            Environment.NewLine + "\t}" +
                                            Environment.NewLine + "\t#content" +
                                            Environment.NewLine + "\t{" +
                                            Environment.NewLine + "\t\twidth: 1000px;" +
                                            Environment.NewLine + "\t\theight: 100%;" +
                                            Environment.NewLine + "\t\tbackground: #FFFFFF;" +
                                            Environment.NewLine + "\t\tpadding: 20px;" +
                                            Environment.NewLine + "\t}" +
                                            Environment.NewLine + "\t#map {" +
                                            Environment.NewLine + "\t\theight: 500px;" +
                                            Environment.NewLine + "\t\twidth: 700px;" +
                                            Environment.NewLine + "\t\tfloat: left;" +
                                            Environment.NewLine + "\t\tpadding: 10px;" +
                                            Environment.NewLine + "\t\tborder: 2px solid black;" +
                                            Environment.NewLine + "\t\tmargin: 10px;" +
                                            Environment.NewLine + "\t}" +
                                            Environment.NewLine + "\t#p {" +
                                            Environment.NewLine + "\t\tfont-family: Georgia, \"Times New Roman\", Times, serif;" +
                                            Environment.NewLine + "\t\tfont-size: 20px;" +
                                            Environment.NewLine + "\t\tcolor: #000;" +
                                            Environment.NewLine + "\t}" + Environment.NewLine;
        }

        /// <summary>
        /// The sidebar takes 294px on the left and inherits the page height; the map's auto width
        /// fills the rest beside the float.
        /// </summary>
        public string getCSSForLeftSideBar()
        {
            return Environment.NewLine + "<style type=\"text/css\">" +
                Environment.NewLine + "\thtml, body {margin:0;padding:0;height:100%;}" +
                Environment.NewLine + "\t#sidebar" +
                Environment.NewLine + "\t{" +
                Environment.NewLine + "\t\theight: inherit;" +
                Environment.NewLine + "\t\twidth: 294px;" +
                Environment.NewLine + "\t\tfloat: left;" +
                Environment.NewLine + "\t\tbackground-color: gainsboro; " +
                Environment.NewLine + "\t}" +
                Environment.NewLine + "\t#map { width: auto; height: inherit; overflow: auto;   }";
        }

        /// <summary>
        /// The container is pulled 300px past the right edge with a negative margin, and the
        /// content reserves the same 300px with its right margin. The 294px sidebar floated right
        /// sits in that gap beside the full-width content.
        /// </summary>
        public string getCSSForRightSideBar()
        {
            return Environment.NewLine + "<style type=\"text/css\">" +
            Environment.NewLine + "\thtml, body {margin:0;padding:0;height:100%;}" +
            Environment.NewLine + "\t#container" + 
            Environment.NewLine + "\t{" + 
            Environment.NewLine + "\t\twidth: 100%;" + 
            Environment.NewLine + "\t\tbackground: #FFFFFF;" + 
            Environment.NewLine + "\t\tfloat: left;" + 
            Environment.NewLine + "\t\tmargin-right: -300px;" + 
            Environment.NewLine + "\t}" + 
            Environment.NewLine + "\t#content" + 
            Environment.NewLine + "\t{" + 
            Environment.NewLine + "\t\tbackground: #FFFFFF;" + 
            Environment.NewLine + "\t\tmargin-right: 300px;"+ 
            Environment.NewLine + "\t}" + 
            Environment.NewLine + "\t#sidebar" + 
            Environment.NewLine + "\t{" + 
            Environment.NewLine + "\t\twidth: 294px;" + 
            Environment.NewLine + "\t\tfloat: right;" + 
            Environment.NewLine + "\t\tbackground-color: gainsboro; " +
            Environment.NewLine + "\t}" + 
            Environment.NewLine + "\t#map {   height: 100%; width: 100%;   }";
        }

        /// <summary>
        /// The grid gives the header row at least 60px and lets the content row take the remaining
        /// height.
        /// </summary>
        public string getCSSTopBar()
        {
            string result = getCSSBasic() + Environment.NewLine + Environment.NewLine +
                                        "\t.root {" +
                                        Environment.NewLine + "\t\tdisplay: grid;" +
                                        Environment.NewLine + "\t\tgrid-template-rows: minmax(60px, auto) minmax(0, 100%);" +
                                        Environment.NewLine + "\t\theight: 100%;" +
                                        Environment.NewLine + "\t}" +
                                        Environment.NewLine + Environment.NewLine + "\t.header {" +
                                        Environment.NewLine + "\t\tbackground-color: gainsboro;" +
                                        Environment.NewLine + "\t}" +
                                        Environment.NewLine + Environment.NewLine + "\t.content {" +
                                        Environment.NewLine + "\t\tbackground-color: black;" +
                                        Environment.NewLine + "\t\toverflow: auto;" +
                                        Environment.NewLine + "\t}" + Environment.NewLine + Environment.NewLine;
            // Left, center and right cell widths in that order; 20 + 60 + 20 fills the full 100%
            // wrapper width.
            string[] widthBlock = {"\t\twidth:20%;", "\t\twidth:60%;", "\t\twidth:20%;"};
            result += getWrapperBlock(widthBlock);
            return result;
        }

        /// <summary>
        /// Table-display rules so that a content row can stretch to the full page height.
        /// </summary>
        public string getCSSBottomBar()
        {
            return getCSSBasic() + Environment.NewLine + Environment.NewLine +
                    "\t.as-table {" +
                    Environment.NewLine + "\t\tdisplay: table;" +
                    Environment.NewLine + "\t\theight: 100%;" +
                    Environment.NewLine + "\t\twidth: 100%;" +
                    Environment.NewLine + "\t}" +
                    Environment.NewLine + Environment.NewLine + Environment.NewLine + "\t.as-table-row {" +
                    Environment.NewLine + "\t\tdisplay: table-row;" +
                    Environment.NewLine + "\t\theight: 100%;" +
                    Environment.NewLine + "\t}" +
                    Environment.NewLine + Environment.NewLine + "\t#content {" +
                    Environment.NewLine + "\t\theight: 100%;" +
                    Environment.NewLine + "\t\twidth: 100 %;" +
                    Environment.NewLine + "\t}" + Environment.NewLine + Environment.NewLine;
        }

        /// <summary>
        /// Builds a one-row CSS table of left, center and right cells, placing widthBlock[0], [1]
        /// and [2] in those cells. Each entry must be a complete indented width declaration, and an
        /// array shorter than three entries throws IndexOutOfRangeException.
        /// </summary>
        private string getWrapperBlock(string[] widthBlock)
        {
            return "\t#wrapper {" +
                                        Environment.NewLine + "\t\tdisplay:table;" +
                                        Environment.NewLine + "\t\twidth:100%;" +
                                        Environment.NewLine + "\t\theight: 100%;" +
                                        Environment.NewLine + "\t}" + Environment.NewLine + Environment.NewLine +"\t#row {" +
                                        Environment.NewLine + "\t\tdisplay:table-row;" +
                                        Environment.NewLine + "\t}" + Environment.NewLine + Environment.NewLine + "\t#leftBlock {" +
                                        Environment.NewLine + "\t\tdisplay:table-cell;" +
                                        Environment.NewLine + "\t\tbackground-color:gainsboro;" +
                                        Environment.NewLine + widthBlock[0] + Environment.NewLine + "\t}" + Environment.NewLine + Environment.NewLine + "\t#centerBlock {" +
                                        Environment.NewLine + "\t\tdisplay:table-cell;" +
                                        Environment.NewLine + "\t\tbackground-color:gainsboro;" +
                                        Environment.NewLine +widthBlock[1] + Environment.NewLine + "\t}" +Environment.NewLine + Environment.NewLine + "\t#rightBlock {" +
                                        Environment.NewLine + "\t\tdisplay:table-cell;" +
                                        Environment.NewLine + "\t\tbackground-color:gainsboro;" +
                                        Environment.NewLine + widthBlock[2] + Environment.NewLine + "\t}" + Environment.NewLine + Environment.NewLine;
        }

        /// <summary>
        /// Styles the legend box that getLegendScript fills: white background, black border, and
        /// icons centered vertically against their text.
        /// </summary>
        public string getLegendCSS()
        {
            return
                Environment.NewLine + "\t#legend {" +
                Environment.NewLine + "\t\tfont-family: Arial, sans-serif;" +
                Environment.NewLine + "\t\tfont-size: 16px;" +
                Environment.NewLine + "\t\tbackground: #fff;" +
                Environment.NewLine + "\t\tpadding: 10px;" +
                Environment.NewLine + "\t\tmargin: 10px;" +
                Environment.NewLine + "\t\tborder: 2px solid #000;" +
                Environment.NewLine + "\t}" +
                Environment.NewLine + "\t#legend h3 {" +
                Environment.NewLine + "\t\tmargin-top: 0;" +
                Environment.NewLine + "\t}" +
                Environment.NewLine + "\t#legend img {" +
                Environment.NewLine + "\t\tvertical-align: middle;" +
                Environment.NewLine + "\t}" + Environment.NewLine;
        }

        /// <summary>
        /// Each of these eight names is a google.maps.ControlPosition constant, so any of them can
        /// be passed to getLegendScript to produce a valid position expression.
        /// </summary>
        public string[] getGoogleLegendPositions()
        {
            return new string[] {"LEFT_BOTTOM", "LEFT_CENTER", "LEFT_TOP", "RIGHT_BOTTOM", "RIGHT_CENTER", "RIGHT_TOP", "TOP_CENTER", "BOTTOM_CENTER"};
        }

        /// <summary>
        /// Returns the parsed number, or 1000 when parsing fails. 1000 lies outside both the
        /// latitude range (-90 to 90) and the longitude range (-180 to 180), so callers can tell it
        /// apart from any real coordinate. Parsed values are not range-checked: "200" returns 200.
        /// </summary>
        public double ConfirmValidCoordinate(string inValue)
        {
            double val = 0;
            // The invariant culture makes "12.5" parse the same on every machine locale. The Float
            // style allows a sign, a decimal point and an exponent but not thousands separators,
            // so "12,5" fails. Null or empty input also fails here.
            bool validDouble = double.TryParse(inValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val);
            if (!validDouble)
            {
                return 1000;
            }
            return val;
        }

        public string getDateTimeString()
        {
            string dt = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            // Splits the 14-digit local timestamp after its eighth character, so the result has
            // the form yyyyMMdd_HHmmss. Because of the 24-hour HH, these strings sort in time
            // order.
            dt = dt.Substring(0,8) + "_" +dt.Substring(8);
            return dt;
        }

        /// <summary>
        /// Holds a short value paired with a string; it has no behavior of its own.
        /// </summary>
        public class SizedIconList
        {
            public short linkSize { get; set; }
            public string linkString { get; set; }
        }
    }
}
