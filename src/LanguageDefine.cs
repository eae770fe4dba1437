/*
 * Integer IDs for language text entries, where each Langauge_ID_n holds 10000 + n for n from 1 to
 * 30.
 */
using UnityEngine;

public static class LanguageDefine
{
    /// <summary>
    /// These values match AudioDefine's Audio_ID values one for one, from 10001 to 10030, so a bare
    /// int does not tell which of the two sets it came from.
    /// </summary>
    public const int Langauge_ID_1 = 10001;
    public const int Langauge_ID_2 = 10002;
    public const int Langauge_ID_3 = 10003;
    public const int Langauge_ID_4 = 10004;
    public const int Langauge_ID_5 = 10005;
    public const int Langauge_ID_6 = 10006;
    public const int Langauge_ID_7 = 10007;
    public const int Langauge_ID_8 = 10008;
    public const int Langauge_ID_9 = 10009;
    public const int Langauge_ID_10 = 10010;
    public const int Langauge_ID_11 = 10011;
    public const int Langauge_ID_12 = 10012;
    public const int Langauge_ID_13 = 10013;
    public const int Langauge_ID_14 = 10014;
    public const int Langauge_ID_15 = 10015;
    public const int Langauge_ID_16 = 10016;
    public const int Langauge_ID_17 = 10017;
    public const int Langauge_ID_18 = 10018;
    public const int Langauge_ID_19 = 10019;
    public const int Langauge_ID_20 = 10020;
    public const int Langauge_ID_21 = 10021;
    public const int Langauge_ID_22 = 10022;
    public const int Langauge_ID_23 = 10023;
    public const int Langauge_ID_24 = 10024;
    public const int Langauge_ID_25 = 10025;
    public const int Langauge_ID_26 = 10026;
    public const int Langauge_ID_27 = 10027;
    public const int Langauge_ID_28 = 10028;
    public const int Langauge_ID_29 = 10029;
    public const int Langauge_ID_30 = 10030;
}
