using System;
using UnityEngine;


/** \file
*/
namespace Lorrerel.Engine.MathUtils
{

    /*! \brief Utility functions to convert between Swiss LV03 coordinates, WGS84 coordinates and Unity units.
    * */
    public class GeoMath
    {
        public GeoMath() { }

        /*! \brief LV03 coordinate mapped to the Unity origin.
         */
        public static Vector3 GeoUnityCenterLV03 = new Vector3(692400f, 0, 187200f);

        /*! \brief Unity units per LV03 metre.
         */
        public static float GeoUnityScale = 0.01f;

        /*! \brief Scale a distance in LV03 metres to Unity units.
         * \param[in] lv03Distance distance in LV03 metres.
         */
        public static float LV03toUnity(float lv03Distance)
        {
            // Scales only and applies no centre offset, so use it for lengths, not positions.
            return lv03Distance * GeoUnityScale;
        }

        /*! \brief Scale a distance in Unity units to LV03 metres.
         * \param[in] unityDistance distance in Unity units.
         */
        public static float UnitytoLV03(float unityDistance) {
            // If GeoUnityScale is zero, float division gives infinity, or NaN for a zero distance.
            return unityDistance / GeoUnityScale;
        }

        /*! \brief Convert an LV03 position to a Unity position.
         * \param[in] east LV03 east coordinate.
         * \param[in] north LV03 north coordinate.
         * \param[in] height height.
         * \return The position in Unity units.
         */
        public static Vector3 LV03toUnity(float east, float north, float height){
			// Unity is y-up, so LV03 east goes to x, height to y and north to z. The centre is
			// subtracted before scaling to keep Unity values small. Example: east 692500, north
			// 187300, height 500 gives (100, 500, 100) * 0.01 = (1, 5, 1). The centre height is 0,
			// so the height stays absolute.
			return new Vector3(east - GeoUnityCenterLV03.x, height - GeoUnityCenterLV03.y, north - GeoUnityCenterLV03.z) * GeoUnityScale;
		}

        /*! \brief Convert a Unity position to an LV03 position.
         * \param[in] unityVect position in Unity units.
         * \param[out] east LV03 east coordinate.
         * \param[out] north LV03 north coordinate.
         * \param[out] height height.
            */
        public static void UnityToLV03(Vector3 unityVect, out float east, out float north, out float height) {
			// This inverts LV03toUnity: divide by the scale first, then add the centre back. Unity
			// z maps to north and y to height.
			east = unityVect.x / GeoUnityScale + GeoUnityCenterLV03.x;
			north = unityVect.z / GeoUnityScale + GeoUnityCenterLV03.z;
			height = unityVect.y / GeoUnityScale + GeoUnityCenterLV03.y;
		}

        /*! \brief Convert a box between two LV03 positions to Unity bounds.
         * \param[in] east0 LV03 east coordinate of the first corner.
         * \param[in] north0 LV03 north coordinate of the first corner.
         * \param[in] height0 height of the first corner.
         * \param[in] east1 LV03 east coordinate of the second corner.
         * \param[in] north1 LV03 north coordinate of the second corner.
         * \param[in] height1 height of the second corner.
         */
        public static Bounds LV03toUnity(float east0, float north0, float height0,
                                                    float east1, float north1, float height1)
        {
            Vector3 corner0 = LV03toUnity(east0, north0, height0);
            Vector3 corner1 = LV03toUnity(east1, north1, height1);
            // A zero-size box at the first corner grows to include the second, so the corners may
            // be given in any order.
            Bounds b = new Bounds(corner0, Vector3.zero);
            b.Encapsulate(corner1);
            return b;
        }

        /*! \brief Convert WGS84 latitude, longitude and ellipsoidal height to a Unity position.
         * \param[in] latitude latitude in decimal degrees
         *  \param[in] longitude longitude in decimal degrees
         *   \param[in] ellHeight ellipsoidal height.
         *   \return The position in Unity units.
            */
        public static Vector3 WGS84toUnity(double latitude, double longitude, double ellHeight) {
			// WGStoCHy returns the east value and WGStoCHx the north value. The order here must
			// match LV03toUnity(east, north, height). Results are computed in double and cast to
			// float only here.
			return LV03toUnity(
									(float)WGStoCHy(latitude, longitude),
									(float)WGStoCHx(latitude, longitude),
									(float)WGStoCHh(latitude, longitude, ellHeight));
		}

        /*! \brief Convert LV03 coordinates to WGS84.
         * \param[in] east LV03 east coordinate.
         * \param[in] north LV03 north coordinate.
         * \param[in] height height.
         * \param[out] latitude latitude in decimal degrees.
         * \param[out] longitude longitude in decimal degrees.
         * \param[out] ellHeight ellipsoidal height.
         */
        public static void LV03toWGS84(double east, double north, double height, ref double latitude,
                                                ref double longitude, ref double ellHeight)
        {
            // East is passed as y and north as x, matching the CHtoWGS parameter names.
            latitude = CHtoWGSlat(east, north);
            longitude = CHtoWGSlng(east, north);
            ellHeight = CHtoWGSheight(east, north, height);
        }

        /*! \brief Convert WGS84 coordinates to LV03.
         * \param[in] latitude latitude in decimal degrees.
         * \param[in] longitude longitude in decimal degrees.
         * \param[in] ellHeight ellipsoidal height.
         * \param[out] east LV03 east coordinate.
         * \param[out] north LV03 north coordinate.
         * \param[out] height height.
         */
        public static void WGS84toLV03(double latitude, double longitude, double ellHeight, 
                                                ref double east, ref double north, ref double height)
        {
            // y is east and x is north, which is why the names look swapped.
            east = WGStoCHy(latitude, longitude);
            north = WGStoCHx(latitude, longitude);
            height = WGStoCHh(latitude, longitude, ellHeight);
        }

        /*! \brief Convert WGS84 latitude and longitude to the LV03 east coordinate.
         * \param[in] lat latitude in decimal degrees.
         * \param[in] lng longitude in decimal degrees.
         * \return The LV03 east coordinate.
         */
        private static double WGStoCHy(double lat, double lng)
        {
            // Converts degrees dec to sex
            lat = DecToSexAngle(lat);
            // The reference offsets below are in arcseconds, so both angles must be converted
            // before subtracting. Example: 7.5 degrees becomes 27000.
            lng = DecToSexAngle(lng);

            // Axiliary values (% Bern)
            double lat_aux = (lat - 169028.66) / 10000;
            // Dividing by 10000 expresses the offset in units of 10000 arcseconds, which the
            // polynomial coefficients expect.
            double lng_aux = (lng - 26782.5) / 10000;

            // The result is in metres. At the reference point both auxiliary values are 0, so y is
            // 600072.37, close to the 600000 offset removed in CHtoWGSlat.
            double y = 600072.37
                + 211455.93 * lng_aux
                - 10938.51 * lng_aux * lat_aux
                - 0.36 * lng_aux * Math.Pow(lat_aux, 2)
                - 44.54 * Math.Pow(lng_aux, 3);

            return y;
        }



        /*! \brief Convert WGS84 latitude and longitude to the LV03 north coordinate.
         * \param[in] lat latitude in decimal degrees.
         * \param[in] lng longitude in decimal degrees.
         * \return The LV03 north coordinate.
         */
        private static double WGStoCHx(double lat, double lng)
        {
            // Converts degrees dec to sex
            lat = DecToSexAngle(lat);
            lng = DecToSexAngle(lng);

            // Axiliary values (% Bern)
            double lat_aux = (lat - 169028.66) / 10000;
            double lng_aux = (lng - 26782.5) / 10000;

            // At the reference point x is 200147.07, close to the 200000 offset removed in
            // CHtoWGSlat.
            double x = 200147.07
                + 308807.95 * lat_aux
                + 3745.25 * Math.Pow(lng_aux, 2)
                + 76.63 * Math.Pow(lat_aux, 2)
                - 194.56 * Math.Pow(lng_aux, 2) * lat_aux
                + 119.79 * Math.Pow(lat_aux, 3);

            return x;
        }

        /*! \brief Convert a WGS84 ellipsoidal height to an LV03 height.
         * \param[in] lat latitude in decimal degrees.
         * \param[in] lng longitude in decimal degrees.
         * \param[in] h ellipsoidal height.
         * \return The LV03 height.
         */
        private static double WGStoCHh(double lat, double lng, double h)
        {
            // Converts degrees dec to sex
            lat = DecToSexAngle(lat);
            lng = DecToSexAngle(lng);

            // Axiliary values (% Bern)
            double lat_aux = (lat - 169028.66) / 10000;
            double lng_aux = (lng - 26782.5) / 10000;

            // Subtracts 49.55 plus a linear term in position. CHtoWGSheight adds 49.55 with its
            // own coefficients for the reverse direction.
            h = h
                - 49.55
                + 2.73 * lng_aux
                + 6.94 * lat_aux;

            return h;
        }


        /*! \brief Convert LV03 coordinates to the WGS84 latitude.
         * \param[in] y LV03 east coordinate.
         * \param[in] x LV03 north coordinate.
         * \return The latitude in decimal degrees.
         */
        private static double CHtoWGSlat(double y, double x)
        {
            // Axiliary values (% Bern)
            double y_aux = (y - 600000) / 1000000;
            // The offsets are in metres, and dividing by 1000000 gives units of 1000 km. Example:
            // east 700000 gives y_aux 0.1.
            double x_aux = (x - 200000) / 1000000;

            // The polynomial yields units of 10000 arcseconds. Multiplying by 100/36 equals
            // 10000/3600 and gives degrees, so 36 becomes 100 degrees.
            double lat = 16.9023892
                + 3.238272 * x_aux
                - 0.270978 * Math.Pow(y_aux, 2)
                - 0.002528 * Math.Pow(x_aux, 2)
                - 0.0447 * Math.Pow(y_aux, 2) * x_aux
                - 0.014 * Math.Pow(x_aux, 3);

            // Unit 10000" to 1 " and converts seconds to degrees (dec)
            lat = lat * 100 / 36;

            return lat;
        }

        /*! \brief Convert LV03 coordinates to the WGS84 longitude.
         * \param[in] y LV03 east coordinate.
         * \param[in] x LV03 north coordinate.
         * \return The longitude in decimal degrees.
         */
        private static double CHtoWGSlng(double y, double x)
        {
            // Axiliary values (% Bern)
            double y_aux = (y - 600000) / 1000000;
            double x_aux = (x - 200000) / 1000000;

            // Same units as the latitude: 10000 arcseconds, converted to degrees by 100/36.
            double lng = 2.6779094
                + 4.728982 * y_aux
                + 0.791484 * y_aux * x_aux
                + 0.1306 * y_aux * Math.Pow(x_aux, 2)
                - 0.0436 * Math.Pow(y_aux, 3);

            // Unit 10000" to 1 " and converts seconds to degrees (dec)
            lng = lng * 100 / 36;

            return lng;
        }

        /*! \brief Convert an LV03 height to a WGS84 ellipsoidal height.
         * \param[in] y LV03 east coordinate.
         * \param[in] x LV03 north coordinate.
         * \param[in] h LV03 height.
         * \return The ellipsoidal height.
            */
        private static double CHtoWGSheight(double y, double x, double h)
        {
            // Axiliary values (% Bern)
            double y_aux = (y - 600000) / 1000000;
            double x_aux = (x - 200000) / 1000000;

            // This is the reverse of WGStoCHh, but it uses metre-based auxiliary values instead of
            // arcsecond-based ones.
            h = h
                + 49.55
                - 12.60 * y_aux
                - 22.64 * x_aux;

            return h;
        }

        /*! \brief Convert a decimal angle to sexagesimal seconds.
         * \param[in] dec angle in decimal degrees.
         * \return The angle in seconds.
         */
        public static double DecToSexAngle(double dec)
        {
            // Floor, not truncation, keeps negative angles consistent. For -0.5, deg is -1, min is
            // 30 and sec is 0, giving -3600 + 1800 = -1800.
            int deg = (int)Math.Floor(dec);
            int min = (int)Math.Floor((dec - deg) * 60);
            double sec = ((dec - deg) * 60 - min) * 60;

            // Apart from rounding, the sum always equals dec * 3600. Example: 7.5 gives 7 * 3600 +
            // 30 * 60 + 0 = 27000.
            return sec + min * 60 + deg * 3600;
        }
    }


}
