/*
 * Builds a standalone Google Maps HTML page centred on a latitude and longitude taken from the
 * command line, with a marker and a legend. The coordinates are checked first, and the page is
 * only built when both are valid. An optional third argument sets where the legend sits. The page
 * is written to a timestamped file in the working directory.
 */
using System;
using System.Globalization;
using System.IO;

namespace DXMapMaker
{
    class Program
    {
        static int Main(string[] args)
        {
            AppLibrary lib = new AppLibrary();
            string latText = args.Length > 0 ? args[0] : "";
            string lngText = args.Length > 1 ? args[1] : "";
            double lat = lib.ConfirmValidCoordinate(latText);
            double lng = lib.ConfirmValidCoordinate(lngText);
            // ConfirmValidCoordinate returns 1000 for text it cannot read, such as empty text,
            // words or a comma decimal. If either value is 1000, the program returns exit code 1
            // before any file is written.
            if (lat == 1000 || lng == 1000)
            {
                Console.WriteLine("Not a valid coordinate: latitude \"" + latText + "\", longitude \"" + lngText + "\". Nothing written.");
                return 1;
            }

            string[] positions = lib.getGoogleLegendPositions();
            // The first listed position, LEFT_BOTTOM, is the default. The third argument replaces
            // it only on an exact, case-sensitive match, so "top_center" falls back to
            // LEFT_BOTTOM.
            string position = positions[0];
            if (args.Length > 2 && Array.IndexOf(positions, args[2]) >= 0)
            {
                position = args[2];
            }

            // Order matters here. The legend script uses the map and icons constants declared
            // inside initMap, so it must come before getHeadEnd, which closes that function and
            // the head. InvariantCulture keeps a dot decimal in the JavaScript under any culture.
            string page = lib.getHeaderTop() + "DXMapMaker</title>" +
                lib.getCSSBasic() + lib.getLegendCSS() + "</style>" + Environment.NewLine +
                lib.getScriptSRC() + Environment.NewLine +
                "<script src=\"https://maps.googleapis.com/maps/api/js?callback=initMap\" defer></script>" + Environment.NewLine +
                "<script>" + Environment.NewLine +
                "\tfunction initMap() {" + Environment.NewLine +
                "\t\tconst center = { lat: " + lat.ToString(CultureInfo.InvariantCulture) +
                ", lng: " + lng.ToString(CultureInfo.InvariantCulture) + " };" + Environment.NewLine +
                "\t\tconst map = new google.maps.Map(document.getElementById(\"map\"), { zoom: 12, center: center });" + Environment.NewLine +
                "\t\tconst icons = { point: { name: \"Point\", icon: \"https://maps.google.com/mapfiles/ms/icons/red-dot.png\" } };" + Environment.NewLine +
                "\t\tnew google.maps.Marker({ position: center, map: map, icon: icons.point.icon });" + Environment.NewLine +
                lib.getLegendScript(position) +
                lib.getHeadEnd() +
                "<div id=\"map\"></div>" + Environment.NewLine +
                "<div id=\"legend\"><h3>Legend</h3></div>" + Environment.NewLine +
                "</body>" + Environment.NewLine + "</html>" + Environment.NewLine;

            // The name follows getDateTimeString's yyyyMMdd_HHmmss form. Two runs in the same
            // second write to the same file, and the second overwrites the first.
            string fileName = "map_" + lib.getDateTimeString() + ".html";
            File.WriteAllText(fileName, page);
            Console.WriteLine("Wrote " + fileName);
            return 0;
        }
    }
}
