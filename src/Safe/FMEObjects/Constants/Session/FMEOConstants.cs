namespace Safe.FMEObjects.Constants.Session
{
    /// <summary>
    /// This class lists constants for directives related to <see cref="IFMEOReader"/> object creation
    /// These directives are optional and are passed via a <see cref="IFMEOStringArray"/> object
    /// in the <see cref="FMEOSession.CreateReader"/> method.
    /// </summary>
    public class ReaderDirectives
    {
        /// <summary>
        /// Private constructor; this class exists only as a namespace for constants and is never
        /// instantiated.
        /// </summary>
        private ReaderDirectives() { }
    }

    /// <summary>
    /// This class lists constants for directives related to <see cref="IFMEOWriter"/> object creation
    /// These directives are optional and are passed via a <see cref="IFMEOStringArray"/> object
    /// in the <see cref="FMEOSession.CreateWriter"/> method.
    /// </summary>
    public class WriterDirectives
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private WriterDirectives() { }
    }

    /// <summary>
    /// This class lists constants for directives related to <see cref="IFMEOSpatialIndex"/> object creation
    /// These directives are optional and are passed via a <see cref="IFMEOStringArray"/> object
    /// in the <see cref="FMEOSession.CreateSpatialIndex"/> method.
    /// </summary>
    public class SpatialIndexDirectives
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private SpatialIndexDirectives() { }
    }

    /// <summary>
    /// This class lists constants for Access Modes related to <see cref="IFMEOSpatialIndex"/> object creation
    /// These values used by the FMEOSession.CreateSpatialIndex
    /// </summary>
    public class SpatialIndexAccessModes
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private SpatialIndexAccessModes() { }
        /// <summary>
        /// Spatial Index read access mode
        /// </summary>
        public static string Read
        {
            // Upper-case token passed as the access mode when a spatial index is created.
            get { return "READ"; }
        }
        /// <summary>
        /// Spatial Index write access mode
        /// </summary>
        public static string Write
        {
            // Upper-case token for write access, a sibling of "READ".
            get { return "WRITE"; }
        }
    }

    /// <summary>
    /// This class lists constants for properties related to <see cref="FMEOSession"/> object creation
    /// </summary>
    public class FMEProperties
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private FMEProperties() { }
    }
}

namespace Safe.FMEObjects.Constants.Feature
{
    /// <summary>
    /// Class listing constants that describe the operations that can be requested on a
    /// feature object. Pass a valid FMEO_FM operation constant and an tag value to the
    /// FMEOFeature.Set()function to request that operation.  Not all constants are valid
    /// on all feature operations.
    /// </summary>
    public class ProcessingOperations
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private ProcessingOperations() { }
    }

    /// <summary>
    /// Class listing the constant values for the FME-Type of a feature.
    /// </summary>
    public class FMETypes
    {
        /// <summary>
        /// Private constructor; these values are meant for the fme_type attribute.
        /// </summary>
        private FMETypes() { }
        /// <summary>
        /// The feature has no geometry.
        /// </summary>
        public static string NoGeometry
        {
            // Each value is a lower-case token with the fme_ prefix, matching the engine's
            // fme_type values.
            get { return "fme_no_geom"; }
        }
        /// <summary>
        /// The feature is a point.
        /// </summary>
        public static string Point
        {
            get { return "fme_point"; }
        }
        /// <summary>
        /// The feature is a line.
        /// </summary>
        public static string Line
        {
            get { return "fme_line"; }
        }
        /// <summary>
        /// The feature is an area.
        /// </summary>
        public static string Area
        {
            get { return "fme_area"; }
        }
        /// <summary>
        /// The feature is a text.
        /// </summary>
        public static string Text
        {
            get { return "fme_text"; }
        }
        /// <summary>
        /// The feature is an ellipse.
        /// </summary>
        public static string Ellipse
        {
            get { return "fme_ellipse"; }
        }
        /// <summary>
        /// The feature is an arc.
        /// </summary>
        public static string Arc
        {
            get { return "fme_arc"; }
        }
        /// <summary>
        /// The FME-Type of the feature is undefined.
        /// </summary>
        public static string Undefined
        {
            // Used when no other type applies.
            get { return "fme_undefined"; }
        }
    }

    /// <summary>
    /// Class listing the constant values for FME attributes
    /// </summary>
    public class FMEAttributes
    {
        /// <summary>
        /// Private constructor; these are attribute names, not values.
        /// </summary>
        private FMEAttributes() { }
        /// <summary>
        /// Attribute name constant for the fme_type attribute. Allows the user to set/get the FME-Type
        /// of the feature.
        /// </summary>
        public static string FMEType
        {
            // Names the attribute whose values come from FMETypes, e.g. "fme_point".
            get { return "fme_type"; }
        }
        /// <summary>
        /// Attribute name constant for the fme_color attribute. Allows the user to set/get the color
        /// used to draw the feature.
        /// </summary>
        public static string Color
        {
            get { return "fme_color"; }
        }
        /// <summary>
        /// Attribute name constant for the fme_fill_color attribute. Allows the user to set/get the color
        /// used to draw the solid fill of the feature (if present).
        /// </summary>
        public static string FillColor
        {
            get { return "fme_fill_color"; }
        }
        /// <summary>
        /// Attribute name constant for the fme_geometry attribute. Allows the user to set/get the geometry
        /// of the feature.
        /// </summary>
        public static string GeometryType
        {
            get { return "fme_geometry"; }
        }
        /// <summary>
        /// Attribute name constant for fme_text (FME_TYPE_TEXT) and fme_ellipse (FM_TYPE_ELL) <c>;)</c>.
        /// Allows the user to set/get the rotation of the text or ellipse, in radians, counterclockwise from east.
        /// </summary>
        public static string Rotation
        {
            // Value in radians, counterclockwise from east; for example a quarter turn to north is
            // about 1.5708.
            get { return "fme_rotation"; }
        }
        /// <summary>
        /// Attribute name constant for ellipses (fme_ellipse). Allows the user to set/get the primary axis
        /// of the ellipse.
        /// </summary>
        public static string PrimaryAxis
        {
            get { return "fme_primary_axis"; }
        }
        /// <summary>
        /// Attribute name constant for ellipses (fme_ellipse). Allows the user to set/get the secondary axis
        /// of the ellipse.
        /// </summary>
        public static string SecondaryAxis
        {
            get { return "fme_secondary_axis"; }
        }
        /// <summary>
        /// Attribute name constant for arcs (FM_TYPE_ARC )<c>;)</c>. Allows the user to get (Read-Only) the start
        /// angle of the arc, in radians. The angle references the primary or major axis of an arc, in an
        /// anticlockwise rotation.
        /// </summary>
        public static string StartAngle
        {
            // Read-only and in radians, measured anticlockwise from the primary axis.
            get { return "fme_start_angle"; }
        }
        /// <summary>
        /// Attribute name constant for arcs (FM_TYPE_ARC )<c>;)</c>. Allows the user to get (Read-Only) the sweep
        /// angle, in radians, that defines the angular span of the arc. The angle is given in an
        /// anticlockwise rotation.
        /// </summary>
        public static string SweepAngle
        {
            // Radians of span, anticlockwise; a half arc is about 3.1416.
            get { return "fme_sweep_angle"; }
        }
        /// <summary>
        /// Attribute name constant for text (FM_TYPE_TEXT). Allows the user to set/get the string text value
        /// for the text geometry.
        /// </summary>
        public static string TextString
        {
            get { return "fme_text_string"; }
        }
        /// <summary>
        /// Attribute name constant for text (FM_TYPE_TEXT). Allows the user to set/get the implied point
        /// size of the text geometry.
        /// </summary>
        public static string TextSize
        {
            get { return "fme_text_size"; }
        }
    }

    /// <summary>
    /// This class lists constants for directives related to <see cref="IFMEOFeature"/> object serialization
    /// These directives are optional and are passed via a <see cref="IFMEOStringArray"/> object
    /// <seealso cref="FMEOSession.Serialize"/>
    /// </summary>
    public class Serialization
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private Serialization() { }
    }
    /// <summary>
    /// This class lists constants for directives related to <see cref="IFMEOFeature"/> object deserialization
    /// These directives are optional and are passed via a <see cref="IFMEOStringArray"/> object
    /// <seealso cref="FMEOSession.Deserialize"/>
    /// </summary>
    public class Deserialization
    {
        /// <summary>
        /// Private constructor; constants holder only, never instantiated.
        /// </summary>
        private Deserialization() { }
    }

    /// <summary>
    /// This class lists constant ValueEncoding values, list of supported encoding on the current FME session is
    /// published in IFMEOSession::encodings property.
    /// </summary>
    public class ValueEncoding
    {
        /// <summary>
        /// Private constructor; each value is the lower-case encoding name the engine expects, and
        /// the session lists which ones it supports.
        /// </summary>
        private ValueEncoding() { }

  /**
   * Unicode UTF-8. Also see fmeobjects::FME_VALUE_ENCODING_DEFAULT.
   */
    public static string UTF8
    {
      // The engine default encoding.
      get { return "utf-8"; }
    }

  /**
   * Unicode UTF-16. Byte order is based on the BOM. If no BOM is present, fmeobjects::FME_VALUE_ENCODING_UTF16_BIG_ENDIAN is used.
   */
    public static string UTF16
    {
      // The byte order comes from the BOM; without a BOM, big endian is assumed.
      get { return "utf-16"; }
    }

  /**
   * Unicode UTF-16, big endian. No BOM is required. The BOM will cause the character U+feff to be the 1st character in the result.
   */
    public static string UTF16_BigEndian
    {
      get { return "utf-16be"; }
    }

  /**
   * Unicode UTF-16, little endian. No BOM required. The BOM will cause the character U+fffe to be the 1st character in the result.
   */
    public static string UTF16_LittleEndian
    {
      get { return "utf-16le"; }
    }

  /**
   * Unicode UTF-32. Byte order is based on the BOM. If no BOM is present, fmeobjects::FME_VALUE_ENCODING_UTF32_BIG_ENDIAN is used.
   */
    public static string UTF32
    {
      get { return "utf-32"; }
    }

  /**
   * Unicode UTF-32, big endian. No BOM required. The BOM will cause the character U+0000FFFF to be the 1st character in the result.
   */
    public static string UTF32_BigEndian
    {
      // Note the spelling "utf32-be", which differs from the "utf-16be" pattern; the engine
      // matches names exactly as written.
      get { return "utf32-be"; }
    }

  /**
   * Unicode UTF-32, little endian. No BOM is required. The BOM will cause the character U+FFFE0000 to be the 1st character in the result.
   */
    public static string UTF32_LittleEndian
    {
      // Spelled "utf32-le" as well, unlike the UTF-16 names.
      get { return "utf32-le"; }
    }

  /**
   * Latin-1 or ISO-8859-1. Western Europe.
   */
    public static string ISO8859_1
    {
      get { return "iso-8859-1"; }
    }

  /**
   * Latin-2 or ISO-8859-2. Central Europe.
   */
    public static string ISO8859_2
    {
      get { return "iso-8859-2"; }
    }

  /**
   * Latin-3 or ISO-8859-3. South Europe.
   */
    public static string ISO8859_3
    {
      get { return "iso-8859-3"; }
    }

  /**
   * Latin-4 or ISO-8859-4. North Europe.
   */
    public static string ISO8859_4
    {
      get { return "iso-8859-4"; }
    }

    /**
     * Latin/Cyrillic or ISO-8859-5.
     */
    public static string ISO8859_5
    {
      get { return "iso-8859-5"; }
    }

  /**
   * Latin/Arabic or ISO-8859-6.
   */
    public static string ISO8859_6
    {
      get { return "iso-8859-6"; }
    }

  /**
   * Latin/Greek or ISO-8859-7.
   */
    public static string ISO8859_7
    {
      get { return "iso-8859-7"; }
    }

  /**
   * Latin/Hebrew or ISO-8859-8.
   */
    public static string ISO8859_8
    {
      get { return "iso-8859-8"; }
    }

  /**
   * Latin-5 or ISO-8859-9.
   */
    public static string ISO8859_9
    {
      get { return "iso-8859-9"; }
    }

  /**
   * Latin-7 or ISO-8859-13.
   */
    public static string ISO8859_13
    {
      get { return "iso-8859-13"; }
    }

  /**
   * Latin-9 or ISO-8859-15.
   */
    public static string ISO8859_15
    {
      get { return "iso-8859-15"; }
    }

  /**
   * Big 5 encoding for Traditional Chinese based on MS Windows.
   */
    public static string BIG5
    {
      get { return "big5"; }
    }

  /**
   * Microsoft Code Page 950. The Traditional Chinese Character set used by MS Windows; superset of Big5. BIG5Filter applies to the code page.
   */
    public static string CP950
    {
      // A superset of big5.
      get { return "cp950"; }
    }

  /**
   * Japanese (JIS / Shift-JIS) charset based on Microsoft Windows.
   */
    public static string SHIFTJIS
    {
      get { return "shift_jis"; }
    }

  /**
   * Microsoft Code Page 932. The Japanese (JIS / Shift-JIS) charset used by MS Windows; superset of SHIFTJIS. SJISFilter applies to the code page.
   */
    public static string CP932
    {
      // A superset of shift_jis.
      get { return "cp932"; }
    }

  /**
   * IBM EBCDIC US-Canada
   */
    public static string CP037
    {
      get { return "cp037"; }
    }

  /**
   * PC Code Page 437.
   */
    public static string CP437
    {
      get { return "cp437"; }
    }

  /**
   * IBM Arabic
   */
    public static string CP708
    {
      get { return "cp708"; }
    }

  /**
   * PC Arabic
   */
    public static string CP720
    {
      get { return "cp720"; }
    }

  /**
   * PC Greek 737
   */
    public static string CP737
    {
      get { return "cp737"; }
    }

  /**
   * PC Latin (DOS Latin-1)
   */
    public static string CP850
    {
      get { return "cp850"; }
    }

  /**
   * PC Baltic
   */
    public static string CP775
    {
      get { return "cp775"; }
    }

  /**
   * PC Latin (DOS Latin-2).
   */
    public static string CP852
    {
      get { return "cp852"; }
    }

  /**
   * PC Cyrillic
   */
    public static string CP855
    {
      get { return "cp855"; }
    }

  /**
   * PC Turkish
   */
    public static string CP857
    {
      get { return "cp857"; }
    }

  /**
   * PC Portugal
   */
    public static string CP860
    {
      get { return "cp860"; }
    }

  /**
   * PC Icelandic
   */
    public static string CP861
    {
      get { return "cp861"; }
    }

  /**
   * PC Hebrew
   */
    public static string CP862
    {
      get { return "cp862"; }
    }

  /**
   * PC Canada
   */
    public static string CP863
    {
      get { return "cp863"; }
    }

  /**
   * PC Russian
   */
    public static string CP866
    {
      get { return "cp866"; }
    }

  /**
   * PC Arabic
   */
    public static string CP864
    {
      get { return "cp864"; }
    }

  /**
   * PC Nordic
   */
    public static string CP865
    {
      get { return "cp865"; }
    }

  /**
   * PC Greek 869
   */
    public static string CP869
    {
      get { return "cp869"; }
    }

  /**
   * Microsoft Code Page 936. The Simplified Chinese Character set used by MicrosoftWindows Simplified GBKFilter applies to the code page.
   */
    public static string CP936
    {
      get { return "cp936"; }
    }

  /**
   * Thai encoding based on Windows, which overrides TIS-620.
   */
    public static string WINDOWS874
    {
      // The windows- and cp forms are distinct names; both spellings are offered for several code
      // pages.
      get { return "windows-874"; }
    }

  /**
   * Microsoft Code Page 874. <br/>
   * Thai <br/>
   * Thai Windows encoding is ISO-8859-11; input data is filtered using the TIS620Filter before being handed to the 874 converter.
   */
    public static string CP874
    {
      // Input goes through the TIS620 filter before conversion.
      get { return "cp874"; }
    }

  /**
   * Latin-2 encoding based on Windows; CP1250 provides required changes against ISO8859-2.
   */
    public static string WINDOWS1250
    {
      get { return "windows-1250"; }
    }

  /**
   * MS Windows Code Page 1250. <br/>
   * East European (Central European, Baltic rim, Romanian) <br/>
   * ISO-8859-2 does not provide some European chars, which are only available in 1250 - input data is filtered using the CP1250Filter before being handed to the 1250 converter.
   */
    public static string CP1250
    {
      // Input goes through the CP1250 filter before conversion.
      get { return "cp1250"; }
    }

  /**
   * Latin/Cyrillic encoding based on Windows.
   */
    public static string WINDOWS1251
    {
      get { return "windows-1251"; }
    }

  /**
   * Code page 1251.  <br/>
   * Cyrillic (Slavic) <br/>
   * CP1251 is a superset of ISO-8859-5; input data is filtered using the CP1251Filter before being handed to the 1251 converter.
   */
    public static string CP1251
    {
      // Input goes through the CP1251 filter before conversion.
      get { return "cp1251"; }
    }

  /**
   * Latin-1 plus most printable quotation marks, bullets, dashes, and fractions from Windows. This is often how text that claims to be Latin-1 is actually encoded. Superset of ISO8859-1.
   */
    public static string WINDOWS1252
    {
      get { return "windows-1252"; }
    }

  /**
   * MS Windows Code Page 1252. <br/>
   * Latin 1 (also called WinLatin 1) <br/>
   * ISO-8859-1 does not provide some common operators like EURO, which is out there! Input data is filtered using the CP1252Filter before being handed to the 1252 converter.
   */
    public static string CP1252
    {
      // Input goes through the CP1252 filter before conversion.
      get { return "cp1252"; }
    }

  /**
   * Greek encoding based on Windows.
   */
    public static string WINDOWS1253
    {
      get { return "windows-1253"; }
    }

  /**
   * MS Windows Code Page 1253.  <br/>
   * Greek <br/>
   * ISO-8859-7 does not provide enough symbols to accommodate Greek language; input data is filtered using the CP1253Filter before being handed to the 1253 converter.
   */
    public static string CP1253
    {
      // Input goes through the CP1253 filter before conversion.
      get { return "cp1253"; }
    }

  /**
   * Turkish encoding based on Windows.
   */
    public static string WINDOWS1254
    {
      get { return "windows-1254"; }
    }

  /**
   * MS Windows Code Page 1254. <br/>
   * Turkish
   */
    public static string CP1254
    {
      get { return "cp1254"; }
    }

  /**
   * Hebrew encoding based on Windows.
   */
    public static string WINDOWS1255
    {
      get { return "windows-1255"; }
    }

  /**
   * MS Windows Code Page 1255. <br/>
   * Hebrew
   */
    public static string CP1255
    {
      get { return "cp1255"; }
    }

  /**
   * Arabic encoding based on Windows.
   */
    public static string WINDOWS1256
    {
      get { return "windows-1256"; }
    }

  /**
   * MS Windows Code Page 1256.
   */
    public static string CP1256
    {
      get { return "cp1256"; }
    }

  /**
   * US-ASCII encoding based on Windows.
   */
    public static string WINDOWS20127
    {
      // US-ASCII encoding based on Windows, listed under its windows- name.
      get { return "windows-20127"; }
    }
  }
}
