/*
 * Enumerates languages, each member pairing an integer code with a label string passed to
 * EnumDisplayValue from CustomControls. The numbers match Windows locale identifiers (LCIDs), so a
 * value can be stored or exchanged as a plain int and cast back. Regional or script variants of
 * one language share the same remainder modulo 1024 and differ only in the multiple of 1024 added,
 * as the Arabic, Chinese, English, French and Spanish groups show.
 */
using CustomControls;

namespace CRM_Solution_Manager_Common
{
    /// <summary>
    /// Every member has an explicit value, so reordering, adding or removing members leaves the
    /// other numbers unchanged, while editing a number changes what any stored integer maps to.
    /// Casting an int that matches no member does not throw, and Enum.IsDefined returns false for
    /// it. default(eLanguageCode) is 0, which no member uses, so an unset field never equals a
    /// listed language.
    /// </summary>
    public enum eLanguageCode
    {
        /// <summary>
        /// The attribute string is the readable label with spaces and hyphens, while ToString()
        /// returns the identifier, so code that needs the label must read the attribute rather than
        /// the member name.
        /// </summary>
        [EnumDisplayValue("Afrikaans")]
        Afrikaans = 1078,

        [EnumDisplayValue("Albanian")]
        Albanian = 1052,

        [EnumDisplayValue("Amharic")]
        Amharic = 1118,

        /// <summary>
        /// Arabic variants each leave remainder 1 after division by 1024; Algeria's 5121 is 5 ×
        /// 1024 + 1, and the multiplier, not the declaration order, distinguishes the region.
        /// </summary>
        [EnumDisplayValue("Arabic - Algeria")]
        Arabic_Algeria = 5121,

        [EnumDisplayValue("Arabic - Bahrain")]
        Arabic_Bahrain = 15361,

        [EnumDisplayValue("Arabic - Egypt")]
        Arabic_Egypt = 3073,

        [EnumDisplayValue("Arabic - Iraq")]
        Arabic_Iraq = 2049,

        [EnumDisplayValue("Arabic - Jordan")]
        Arabic_Jordan = 11265,

        [EnumDisplayValue("Arabic - Kuwait")]
        Arabic_Kuwait = 13313,

        [EnumDisplayValue("Arabic - Lebanon")]
        Arabic_Lebanon = 12289,

        [EnumDisplayValue("Arabic - Libya")]
        Arabic_Libya = 4097,

        [EnumDisplayValue("Arabic - Morocco")]
        Arabic_Morocco = 6145,

        [EnumDisplayValue("Arabic - Oman")]
        Arabic_Oman = 8193,

        [EnumDisplayValue("Arabic - Qatar")]
        Arabic_Qatar = 16385,

        /// <summary>
        /// 1025 = 1 × 1024 + 1 is the smallest value in the enum, so every member is at least 1025.
        /// </summary>
        [EnumDisplayValue("Arabic - Saudi Arabia")]
        Arabic_SaudiArabia = 1025,

        [EnumDisplayValue("Arabic - Syria")]
        Arabic_Syria = 10241,

        [EnumDisplayValue("Arabic - Tunisia")]
        Arabic_Tunisia = 7169,

        [EnumDisplayValue("Arabic - United Arab Emirates")]
        Arabic_UnitedArabEmirates = 14337,

        [EnumDisplayValue("Arabic - Yemen")]
        Arabic_Yemen = 9217,

        [EnumDisplayValue("Armenian")]
        Armenian = 1067,

        [EnumDisplayValue("Assamese")]
        Assamese = 1101,

        /// <summary>
        /// Script variants follow the regional pattern: Azeri_Latin 1068 and Azeri_Cyrillic 2092
        /// both leave remainder 44 mod 1024, since 2092 = 2 × 1024 + 44.
        /// </summary>
        [EnumDisplayValue("Azeri - Cyrillic")]
        Azeri_Cyrillic = 2092,

        [EnumDisplayValue("Azeri - Latin")]
        Azeri_Latin = 1068,

        [EnumDisplayValue("Basque")]
        Basque = 1069,

        [EnumDisplayValue("Belarusian")]
        Belarusian = 1059,

        [EnumDisplayValue("Bengali - Bangladesh")]
        Bengali_Bangladesh = 2117,

        [EnumDisplayValue("Bengali - India")]
        Bengali_India = 1093,

        [EnumDisplayValue("Bosnian")]
        Bosnian = 5146,

        [EnumDisplayValue("Bulgarian")]
        Bulgarian = 1026,

        [EnumDisplayValue("Burmese")]
        Burmese = 1109,

        [EnumDisplayValue("Catalan")]
        Catalan = 1027,

        /// <summary>
        /// All five Chinese members leave remainder 4 mod 1024: Taiwan 1028 (1 × 1024 + 4), China
        /// 2052 (2×), Hong Kong SAR 3076 (3×), Singapore 4100 (4×) and Macau SAR 5124 (5×). Members
        /// are declared by label, not by value.
        /// </summary>
        [EnumDisplayValue("Chinese - China")]
        Chinese_China = 2052,

        [EnumDisplayValue("Chinese - Hong Kong SAR")]
        Chinese_HongKongSAR = 3076,

        [EnumDisplayValue("Chinese - Macau SAR")]
        Chinese_MacauSAR = 5124,

        [EnumDisplayValue("Chinese - Singapore")]
        Chinese_Singapore = 4100,

        [EnumDisplayValue("Chinese - Taiwan")]
        Chinese_Taiwan = 1028,

        /// <summary>
        /// Croatian 1050 shares remainder 26 mod 1024 with Serbian_Latin 2074, Serbian_Cyrillic
        /// 3098 and Bosnian 5146, so grouping by remainder alone puts these four members together
        /// even though their labels name different languages.
        /// </summary>
        [EnumDisplayValue("Croatian")]
        Croatian = 1050,

        [EnumDisplayValue("Czech")]
        Czech = 1029,

        [EnumDisplayValue("Danish")]
        Danish = 1030,

        [EnumDisplayValue("Divehi; Dhivehi; Maldivian")]
        Divehi_Dhivehi_Maldivian = 1125,

        [EnumDisplayValue("Dutch - Belgium")]
        Dutch_Belgium = 2067,

        [EnumDisplayValue("Dutch - Netherlands")]
        Dutch_Netherlands = 1043,

        [EnumDisplayValue("Edo")]
        Edo = 1126,

        /// <summary>
        /// English variants all leave remainder 9 mod 1024: United States 1033 is 1 × 1024 + 9,
        /// Great Britain 2057 is 2 × 1024 + 9, and India 16393 is 16 × 1024 + 9, the largest
        /// English multiplier here.
        /// </summary>
        [EnumDisplayValue("English - Australia")]
        English_Australia = 3081,

        [EnumDisplayValue("English - Belize")]
        English_Belize = 10249,

        [EnumDisplayValue("English - Canada")]
        English_Canada = 4105,

        [EnumDisplayValue("English - Caribbean")]
        English_Caribbean = 9225,

        [EnumDisplayValue("English - Great Britain")]
        English_GreatBritain = 2057,

        [EnumDisplayValue("English - India")]
        English_India = 16393,

        [EnumDisplayValue("English - Ireland")]
        English_Ireland = 6153,

        [EnumDisplayValue("English - Jamaica")]
        English_Jamaica = 8201,

        [EnumDisplayValue("English - New Zealand")]
        English_NewZealand = 5129,

        [EnumDisplayValue("English - Phillippines")]
        English_Phillippines = 13321,

        [EnumDisplayValue("English - Southern Africa")]
        English_SouthernAfrica = 7177,

        [EnumDisplayValue("English - Trinidad")]
        English_Trinidad = 11273,

        [EnumDisplayValue("English - United States")]
        English_UnitedStates = 1033,

        [EnumDisplayValue("English - Zimbabwe")]
        English_Zimbabwe = 12297,

        [EnumDisplayValue("Estonian")]
        Estonian = 1061,

        [EnumDisplayValue("Faroese")]
        Faroese = 1080,

        [EnumDisplayValue("Farsi - Persian")]
        Farsi_Persian = 1065,

        [EnumDisplayValue("Filipino")]
        Filipino = 1124,

        [EnumDisplayValue("Finnish")]
        Finnish = 1035,

        /// <summary>
        /// French variants leave remainder 12 mod 1024, from France 1036 (1 × 1024 + 12) up to
        /// Morocco 14348 (14 × 1024 + 12).
        /// </summary>
        [EnumDisplayValue("French - Belgium")]
        French_Belgium = 2060,

        [EnumDisplayValue("French - Cameroon")]
        French_Cameroon = 11276,

        [EnumDisplayValue("French - Canada")]
        French_Canada = 3084,

        [EnumDisplayValue("French - Congo")]
        French_Congo = 9228,

        [EnumDisplayValue("French - Cote d'Ivoire")]
        French_Coted_Ivoire = 12300,

        [EnumDisplayValue("French - France")]
        French_France = 1036,

        [EnumDisplayValue("French - Luxembourg")]
        French_Luxembourg = 5132,

        [EnumDisplayValue("French - Mali")]
        French_Mali = 13324,

        [EnumDisplayValue("French - Monaco")]
        French_Monaco = 6156,

        [EnumDisplayValue("French - Morocco")]
        French_Morocco = 14348,

        [EnumDisplayValue("French - Senegal")]
        French_Senegal = 10252,

        [EnumDisplayValue("French - Switzerland")]
        French_Switzerland = 4108,

        [EnumDisplayValue("French - West Indies")]
        French_WestIndies = 7180,

        [EnumDisplayValue("Frisian - Netherlands")]
        Frisian_Netherlands = 1122,

        [EnumDisplayValue("FYRO Macedonia")]
        FYROMacedonia = 1071,

        [EnumDisplayValue("Gaelic - Ireland")]
        Gaelic_Ireland = 2108,

        [EnumDisplayValue("Gaelic - Scotland")]
        Gaelic_Scotland = 1084,

        [EnumDisplayValue("Galician")]
        Galician = 1110,

        [EnumDisplayValue("Georgian")]
        Georgian = 1079,

        /// <summary>
        /// German variants leave remainder 7 mod 1024: Germany 1031, Switzerland 2055, Austria
        /// 3079, Luxembourg 4103 and Liechtenstein 5127 use multipliers 1 through 5.
        /// </summary>
        [EnumDisplayValue("German - Austria")]
        German_Austria = 3079,

        [EnumDisplayValue("German - Germany")]
        German_Germany = 1031,

        [EnumDisplayValue("German - Liechtenstein")]
        German_Liechtenstein = 5127,

        [EnumDisplayValue("German - Luxembourg")]
        German_Luxembourg = 4103,

        [EnumDisplayValue("German - Switzerland")]
        German_Switzerland = 2055,

        [EnumDisplayValue("Greek")]
        Greek = 1032,

        [EnumDisplayValue("Guarani - Paraguay")]
        Guarani_Paraguay = 1140,

        [EnumDisplayValue("Gujarati")]
        Gujarati = 1095,

        [EnumDisplayValue("Hebrew")]
        Hebrew = 1037,

        [EnumDisplayValue("Hindi")]
        Hindi = 1081,

        [EnumDisplayValue("Hungarian")]
        Hungarian = 1038,

        [EnumDisplayValue("Icelandic")]
        Icelandic = 1039,

        [EnumDisplayValue("Igbo - Nigeria")]
        Igbo_Nigeria = 1136,

        [EnumDisplayValue("Indonesian")]
        Indonesian = 1057,

        [EnumDisplayValue("Italian - Italy")]
        Italian_Italy = 1040,

        [EnumDisplayValue("Italian - Switzerland")]
        Italian_Switzerland = 2064,

        [EnumDisplayValue("Japanese")]
        Japanese = 1041,

        [EnumDisplayValue("Kannada")]
        Kannada = 1099,

        [EnumDisplayValue("Kashmiri")]
        Kashmiri = 1120,

        [EnumDisplayValue("Kazakh")]
        Kazakh = 1087,

        [EnumDisplayValue("Khmer")]
        Khmer = 1107,

        [EnumDisplayValue("Konkani")]
        Konkani = 1111,

        [EnumDisplayValue("Korean")]
        Korean = 1042,

        [EnumDisplayValue("Kyrgyz - Cyrillic")]
        Kyrgyz_Cyrillic = 1088,

        [EnumDisplayValue("Lao")]
        Lao = 1108,

        [EnumDisplayValue("Latin")]
        Latin = 1142,

        [EnumDisplayValue("Latvian")]
        Latvian = 1062,

        [EnumDisplayValue("Lithuanian")]
        Lithuanian = 1063,

        [EnumDisplayValue("Malay - Brunei")]
        Malay_Brunei = 2110,

        [EnumDisplayValue("Malay - Malaysia")]
        Malay_Malaysia = 1086,

        [EnumDisplayValue("Malayalam")]
        Malayalam = 1100,

        [EnumDisplayValue("Maltese")]
        Maltese = 1082,

        [EnumDisplayValue("Manipuri")]
        Manipuri = 1112,

        [EnumDisplayValue("Maori")]
        Maori = 1153,

        [EnumDisplayValue("Marathi")]
        Marathi = 1102,

        [EnumDisplayValue("Mongolian")]
        Mongolian = 1104,

        [EnumDisplayValue("Nepali")]
        Nepali = 1121,

        /// <summary>
        /// Both Norwegian members are variants of one base number: 1044 and 2068 each leave
        /// remainder 20 mod 1024.
        /// </summary>
        [EnumDisplayValue("Norwegian - Bokml")]
        Norwegian_Bokml = 1044,

        [EnumDisplayValue("Norwegian - Nynorsk")]
        Norwegian_Nynorsk = 2068,

        [EnumDisplayValue("Oriya")]
        Oriya = 1096,

        [EnumDisplayValue("Polish")]
        Polish = 1045,

        [EnumDisplayValue("Portuguese - Brazil")]
        Portuguese_Brazil = 1046,

        [EnumDisplayValue("Portuguese - Portugal")]
        Portuguese_Portugal = 2070,

        [EnumDisplayValue("Punjabi")]
        Punjabi = 1094,

        [EnumDisplayValue("Raeto-Romance")]
        Raeto_Romance = 1047,

        [EnumDisplayValue("Romanian - Moldova")]
        Romanian_Moldova = 2072,

        [EnumDisplayValue("Romanian - Romania")]
        Romanian_Romania = 1048,

        /// <summary>
        /// Russian 1049 and Russian_Moldova 2073 share remainder 25 mod 1024, just as
        /// Romanian_Romania 1048 and Romanian_Moldova 2072 share 24; the region in the name maps to
        /// the multiplier, not to a separate base number.
        /// </summary>
        [EnumDisplayValue("Russian")]
        Russian = 1049,

        [EnumDisplayValue("Russian - Moldova")]
        Russian_Moldova = 2073,

        [EnumDisplayValue("Sami Lappish")]
        SamiLappish = 1083,

        [EnumDisplayValue("Sanskrit")]
        Sanskrit = 1103,

        [EnumDisplayValue("Serbian - Cyrillic")]
        Serbian_Cyrillic = 3098,

        [EnumDisplayValue("Serbian - Latin")]
        Serbian_Latin = 2074,

        [EnumDisplayValue("Sesotho")]
        Sesotho = 1072,

        [EnumDisplayValue("Setsuana")]
        Setsuana = 1074,

        [EnumDisplayValue("Sindhi")]
        Sindhi = 1113,

        [EnumDisplayValue("Sinhala; Sinhalese")]
        Sinhala_Sinhalese = 1115,

        [EnumDisplayValue("Slovak")]
        Slovak = 1051,

        [EnumDisplayValue("Slovenian")]
        Slovenian = 1060,

        [EnumDisplayValue("Somali")]
        Somali = 1143,

        [EnumDisplayValue("Sorbian")]
        Sorbian = 1070,

        /// <summary>
        /// Spanish has the widest spread: every variant leaves remainder 10 mod 1024, from Spain
        /// 1034 (1×) to Puerto Rico 20490 (20 × 1024 + 10). 20490 is the largest value in the enum,
        /// so every member fits in a signed 16-bit field as well as an int.
        /// </summary>
        [EnumDisplayValue("Spanish - Argentina")]
        Spanish_Argentina = 11274,

        [EnumDisplayValue("Spanish - Bolivia")]
        Spanish_Bolivia = 16394,

        [EnumDisplayValue("Spanish - Chile")]
        Spanish_Chile = 13322,

        [EnumDisplayValue("Spanish - Colombia")]
        Spanish_Colombia = 9226,

        [EnumDisplayValue("Spanish - Costa Rica")]
        Spanish_CostaRica = 5130,

        [EnumDisplayValue("Spanish - Dominican Republic")]
        Spanish_DominicanRepublic = 7178,

        [EnumDisplayValue("Spanish - Ecuador")]
        Spanish_Ecuador = 12298,

        [EnumDisplayValue("Spanish - El Salvador")]
        Spanish_ElSalvador = 17418,

        [EnumDisplayValue("Spanish - Guatemala")]
        Spanish_Guatemala = 4106,

        [EnumDisplayValue("Spanish - Honduras")]
        Spanish_Honduras = 18442,

        [EnumDisplayValue("Spanish - Mexico")]
        Spanish_Mexico = 2058,

        [EnumDisplayValue("Spanish - Nicaragua")]
        Spanish_Nicaragua = 19466,

        [EnumDisplayValue("Spanish - Panama")]
        Spanish_Panama = 6154,

        [EnumDisplayValue("Spanish - Paraguay")]
        Spanish_Paraguay = 15370,

        [EnumDisplayValue("Spanish - Peru")]
        Spanish_Peru = 10250,

        [EnumDisplayValue("Spanish - Puerto Rico")]
        Spanish_PuertoRico = 20490,

        [EnumDisplayValue("Spanish - Spain")]
        Spanish_Spain = 1034,

        [EnumDisplayValue("Spanish - Uruguay")]
        Spanish_Uruguay = 14346,

        [EnumDisplayValue("Spanish - Venezuela")]
        Spanish_Venezuela = 8202,

        [EnumDisplayValue("Swahili")]
        Swahili = 1089,

        /// <summary>
        /// Swedish_Sweden 1053 and Swedish_Finland 2077 share remainder 29 mod 1024; adding a
        /// region to an existing language keeps this pattern only if it reuses that remainder with
        /// an unused multiple of 1024.
        /// </summary>
        [EnumDisplayValue("Swedish - Finland")]
        Swedish_Finland = 2077,

        [EnumDisplayValue("Swedish - Sweden")]
        Swedish_Sweden = 1053,

        [EnumDisplayValue("Syriac")]
        Syriac = 1114,

        [EnumDisplayValue("Tajik")]
        Tajik = 1064,

        [EnumDisplayValue("Tamil")]
        Tamil = 1097,

        [EnumDisplayValue("Tatar")]
        Tatar = 1092,

        [EnumDisplayValue("Telugu")]
        Telugu = 1098,

        [EnumDisplayValue("Thai")]
        Thai = 1054,

        [EnumDisplayValue("Tibetan")]
        Tibetan = 1105,

        [EnumDisplayValue("Tsonga")]
        Tsonga = 1073,

        [EnumDisplayValue("Turkish")]
        Turkish = 1055,

        [EnumDisplayValue("Turkmen")]
        Turkmen = 1090,

        [EnumDisplayValue("Ukrainian")]
        Ukrainian = 1058,

        [EnumDisplayValue("Urdu")]
        Urdu = 1056,

        /// <summary>
        /// Uzbek_Latin 1091 and Uzbek_Cyrillic 2115 differ by exactly 1024, as do the Azeri pair
        /// and Serbian_Latin with Serbian_Cyrillic 3098 one step further.
        /// </summary>
        [EnumDisplayValue("Uzbek - Cyrillic")]
        Uzbek_Cyrillic = 2115,

        [EnumDisplayValue("Uzbek - Latin")]
        Uzbek_Latin = 1091,

        [EnumDisplayValue("Venda")]
        Venda = 1075,

        [EnumDisplayValue("Vietnamese")]
        Vietnamese = 1066,

        [EnumDisplayValue("Welsh")]
        Welsh = 1106,

        [EnumDisplayValue("Xhosa")]
        Xhosa = 1076,

        [EnumDisplayValue("Yiddish")]
        Yiddish = 1085,

        /// <summary>
        /// Zulu is the last member, so a member added after it without an explicit value would get
        /// 1078, which Afrikaans already uses. The two would then share one number, and converting
        /// that number back to a name could not tell them apart.
        /// </summary>
        [EnumDisplayValue("Zulu")]
        Zulu = 1077,
    }

}
