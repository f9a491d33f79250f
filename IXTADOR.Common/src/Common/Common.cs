/*
 * Shared enums and delegates for instruments, printing, paper, audiogram and view modes, ears,
 * regions, date formats and session changes; ClearSession takes the same SessionChangedState that
 * the current-session-changed delegate carries.
 */
using System;
using Ixtador.Spirit.ClinicInformation.Interface;

namespace IXTADOR.Common
{
    public enum AlignmentHorizontal
    {
        Left = 0,
        Right,
        Center,
    }

    public delegate void ClearSession(SessionChangedState state);

    public delegate string CurrentSessionAsXML();

    public enum InstrumentId
    {
        Armstrong,
        Edison,
        Bell,
    }

    public enum InstrumentMode
    {
        Screener,
        Diagnostic,
    }

    public enum Paper
    {
        A4 = 0,
        Letter,
        Roll3,
        Label3,
        Roll4,
    }

    public enum AudiogramPrintout
    {
        None,
        Standard,
        High,
        Full,
        HighNormal,
    }

    public enum GraphOrientation
    {
        LeftRight,
        RightLeft,
        Combined
    }

    public enum Gender
    {
        Unknown = 0,
        Male,
        Female,
    }

    public enum DateFormat
    {
        mmddyyyy,
        ddmmyyyy,
        yyyymmdd
    }

    public enum RegionCode
    {
        /// <summary>
        /// UK is set to 1 and the members after it count up, so US is 2 and DELBS is 14;
        /// default(RegionCode) is Neutral, not Undefined.
        /// </summary>
        Undefined = -1,
        Neutral = 0,
        UK = 1,
        US,
        DK,
        FR,
        DE,
        SE,
        ES,
        AU,
        Europe,
        NorthAmerica,
        JA,
        IT,
        NL,
        DELBS
    }

    public enum PageTool
    {
        Header,
        Footer,
    }

    public enum ContralateralEarSide
    {
        Probe,
        Stimulus,
    }

    public enum ContraTransducer
    {
        Probe,
        Board
    }

    public enum SessionChangedState
    {
        New,
        Backup,
        DataOnly,
        Archived
    }

    public enum PrinterProtocol
    {
        Hppcl3,
        Hppcl5E,
        Hppcl3Gui,
        Pdf,
        TSPL
    }

    public enum EarSide
    {
        /// <summary>
        /// Undefined is -1, so Right is 0, Left 1 and Both 2, and default(EarSide) is Right.
        /// </summary>
        Undefined = -1,
        Right,
        Left,
        Both
    }

    public enum ViewModeRequested
    {
        /// <summary>
        /// NotApplicable takes 0, so Graph and Status are 1 and 2 here but 0 and 1 in ViewMode; the
        /// integers of the two enums don't match.
        /// </summary>
        NotApplicable,
        Graph,
        Status,
    }

    public enum ViewMode
    {
        Graph,
        Status,
        GraphWithRollOverTable,
    }

    /// <summary>
    /// Enum of the possible printer buttons and the drop down list of their settings
    /// </summary>
    public enum PrinterButtonSetting
    {
        ScreenPrint,
        SessionPrint,
        SummaryPrint,
        DialogPrint,
    }
}
