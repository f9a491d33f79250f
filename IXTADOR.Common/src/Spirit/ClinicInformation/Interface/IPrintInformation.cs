/*
 * Printer and report settings. Protocol, button setting, color and paper size can be changed,
 * while graph orientation, the audiograms for pages 1 and 2, the logo path and the speech print
 * mode are read-only; Save takes an XML element.
 */
using System.Drawing;
using System.Xml;
using IXTADOR.Common;

namespace Ixtador.Spirit.ClinicInformation.Interface
{
    public interface IPrintInformation
    {
        GraphOrientation GraphOrientation { get; }
        PrinterProtocol Protocol { get; set; }
        PrinterButtonSetting PrinterButtonSetting { get; set; }
        bool Color { get; set; }
        Paper PaperSize { get; set; }
        AudiogramPrintout Page1Audiograms { get; }
        AudiogramPrintout Page2Audiograms { get; }
        /// <summary>
        /// Path to the logo that will be used on playback reports
        /// </summary>
        string LogoPath { get; }

        void Save(XmlElement element);
        ViewMode SpeechPrintMode { get; }
    }
}
