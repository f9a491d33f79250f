/*
 * Holds print and report layout settings and serializes them to and from the child elements of an
 * XML element. The settings cover protocol, paper, color, orientation, logo, font, audiogram pages
 * and speech print mode. The constructor sets defaults, Load overwrites them from a node, and Save
 * writes them back under the same element names, so a saved element loads again. Copy builds a new
 * instance from any IPrintInformation.
 */
using System;
using System.Xml;
using Ixtador.Spirit.XmlTools;
using Interface = Ixtador.Spirit.ClinicInformation.Interface;

namespace IXTADOR.Common
{
    public class PrintInformation : Interface.IPrintInformation
    {
        GraphOrientation orientation;
        PrinterProtocol protocol;
        PrinterButtonSetting printerButtonSetting;
        bool color;
        Paper paperSize;

        string reportLogoPath = "";
        bool addFacilityInfoToLogo;
        AlignmentHorizontal logoAlignmentHorizontal;
        AlignmentHorizontal textAlignmentHorizontal;
        string fontName;
        int fontSize;
        ViewMode speechPrintMode;

        /// <summary>
        /// These defaults apply whenever nothing is loaded, and to any field Load did not reach
        /// before failing. Page1Audiograms and Page2Audiograms are not set here, so they hold the
        /// enum's default value.
        /// </summary>
        public PrintInformation()
        {
            printerButtonSetting = PrinterButtonSetting.DialogPrint;
            orientation = GraphOrientation.RightLeft;
            protocol = PrinterProtocol.Hppcl3Gui;
            color = true;
            paperSize = Paper.Letter;

            addFacilityInfoToLogo = false;
            logoAlignmentHorizontal = AlignmentHorizontal.Right;
            textAlignmentHorizontal = AlignmentHorizontal.Left;
            fontName = "Arial";
            fontSize = 12;

            speechPrintMode = ViewMode.Status;
        }

        /// <summary>
        /// Copies through the interface, so only the values listed below are taken. Font name and
        /// size, logo and text alignment, and AddFacilityInfoToLogo keep the constructor defaults
        /// in the copy.
        /// </summary>
        public static PrintInformation Copy(Interface.IPrintInformation print)
        {
            PrintInformation prInfo = new PrintInformation();
            prInfo.printerButtonSetting = print.PrinterButtonSetting;
            prInfo.paperSize = print.PaperSize;
            prInfo.protocol = print.Protocol;
            prInfo.color = print.Color;
            prInfo.reportLogoPath = print.LogoPath;
            prInfo.speechPrintMode = print.SpeechPrintMode;
            prInfo.GraphOrientation = print.GraphOrientation;
            prInfo.Page1Audiograms = print.Page1Audiograms;
            prInfo.Page2Audiograms = print.Page2Audiograms;
            return prInfo;
        }

        /// <summary>
        /// Fields are assigned in order, and PrintButtonSetting is the only optional element. Any
        /// other missing element or unparsable value stops the load: earlier fields stay loaded and
        /// later ones keep their previous values. Errors are rethrown as a plain Exception with
        /// only the message, which Instrument.LoadSettings logs before keeping the partly loaded
        /// object.
        /// </summary>
        public void Load(XmlNode node)
        {
            try
            {
                // The node is cast to XmlElement, so a non-element node throws
                // InvalidCastException, which ends up in the rethrow below. Enum parsing is
                // case-sensitive and expects the names Save writes.
                orientation = (GraphOrientation)Enum.Parse(typeof(GraphOrientation), XmlHelper.SelectSingleNode((XmlElement)node, "GraphOrientation").InnerText, false);
                protocol = (PrinterProtocol)Enum.Parse(typeof(PrinterProtocol), XmlHelper.SelectSingleNode((XmlElement)node, "Protocol").InnerText, false);

                var settingElement = XmlHelper.SelectSingleNode((XmlElement)node, "PrintButtonSetting");
                // An absent PrintButtonSetting falls back to DialogPrint instead of keeping the
                // previous value.
                if (settingElement != null)
                {
                    this.printerButtonSetting = (PrinterButtonSetting)Enum.Parse(typeof(PrinterButtonSetting), settingElement.InnerText, false);
                }
                else
                {
                    this.printerButtonSetting = PrinterButtonSetting.DialogPrint;
                }

                color = bool.Parse(XmlHelper.SelectSingleNode((XmlElement)node, "Color").InnerText);
                paperSize = (Paper)Enum.Parse(typeof(Paper), XmlHelper.SelectSingleNode((XmlElement)node, "PaperSize").InnerText, false);

                Page1Audiograms = (AudiogramPrintout)Enum.Parse(typeof(AudiogramPrintout),
                    XmlHelper.SelectSingleNode((XmlElement)node, "Page1Audiograms").InnerText, false);
                Page2Audiograms = (AudiogramPrintout)Enum.Parse(typeof(AudiogramPrintout),
                    XmlHelper.SelectSingleNode((XmlElement)node, "Page2Audiograms").InnerText, false);

                reportLogoPath =
                    XmlHelper.SelectSingleNode((XmlElement)node, "ReportLogoPath").InnerText;
                addFacilityInfoToLogo =
                    bool.Parse(XmlHelper.SelectSingleNode((XmlElement)node, "AddFacilityInfoToLogo").InnerText);
                logoAlignmentHorizontal = (AlignmentHorizontal)Enum.Parse(typeof(AlignmentHorizontal), XmlHelper.SelectSingleNode((XmlElement)node, "LogoAlignmentHorizontal").InnerText, false);
                textAlignmentHorizontal = (AlignmentHorizontal)Enum.Parse(typeof(AlignmentHorizontal), XmlHelper.SelectSingleNode((XmlElement)node, "TextAlignmentHorizontal").InnerText, false);

                fontName = XmlHelper.SelectSingleNode((XmlElement)node, "FontName").InnerText;
                // FontSize must be an integer; text such as 12.5 makes int.Parse throw and ends
                // the load.
                fontSize = int.Parse(XmlHelper.SelectSingleNode((XmlElement)node, "FontSize").InnerText);
                speechPrintMode = (ViewMode)Enum.Parse(typeof(ViewMode), XmlHelper.SelectSingleNode((XmlElement)node, "SpeechPrintMode").InnerText, false);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public bool AddFacilityInfoToLogo
        {
            get
            {
                return addFacilityInfoToLogo;
            }
            set
            {
                addFacilityInfoToLogo = value;
            }
        }

        public AlignmentHorizontal LogoAlignmentHorizontal
        {
            get
            {
                return logoAlignmentHorizontal;
            }
            set
            {
                logoAlignmentHorizontal = value;
            }
        }

        public AlignmentHorizontal TextAlignmentHorizontal
        {
            get
            {
                return textAlignmentHorizontal;
            }
            set
            {
                textAlignmentHorizontal = value;
            }
        }

        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }

        public int FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        public GraphOrientation GraphOrientation
        {
            get
            {
                return orientation;
            }
            set
            {
                orientation = value;
            }
        }

        public PrinterProtocol Protocol
        {
            get
            {
                return protocol;
            }
            set
            {
                protocol = value;
            }
        }

        public PrinterButtonSetting PrinterButtonSetting
        {
            get
            {
                return printerButtonSetting;
            }
            set
            {
                printerButtonSetting = value;
            }
        }

        public bool Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public Paper PaperSize
        {
            get
            {
                return paperSize;
            }
            set
            {
                paperSize = value;
            }
        }

        /// <summary>
        /// Writes every setting as a child element of element, including PrintButtonSetting, which
        /// Load treats as optional. Failures are rethrown as a plain Exception carrying only the
        /// message.
        /// </summary>
        public void Save(XmlElement element)
        {
            try
            {
                XmlHelper.AddElement(element, "PrintButtonSetting").InnerText = this.printerButtonSetting.ToString();
                XmlHelper.AddElement(element, "GraphOrientation").InnerText = orientation.ToString();
                XmlHelper.AddElement(element, "Protocol").InnerText = protocol.ToString();
                XmlHelper.AddElement(element, "Color").InnerText = color.ToString();
                XmlHelper.AddElement(element, "PaperSize").InnerText = paperSize.ToString();

                XmlHelper.AddElement(element, "Page1Audiograms").InnerText =
                    Page1Audiograms.ToString();
                XmlHelper.AddElement(element, "Page2Audiograms").InnerText =
                    Page2Audiograms.ToString();

                XmlHelper.AddElement(element, "ReportLogoPath").InnerText = reportLogoPath;
                XmlHelper.AddElement(element, "AddFacilityInfoToLogo").InnerText = addFacilityInfoToLogo.ToString();
                XmlHelper.AddElement(element, "LogoAlignmentHorizontal").InnerText = logoAlignmentHorizontal.ToString();
                XmlHelper.AddElement(element, "TextAlignmentHorizontal").InnerText = textAlignmentHorizontal.ToString();
                XmlHelper.AddElement(element, "FontName").InnerText = fontName;
                XmlHelper.AddElement(element, "FontSize").InnerText = fontSize.ToString();
                XmlHelper.AddElement(element, "SpeechPrintMode").InnerText = speechPrintMode.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Auto-properties with no explicit backing field, persisted under the Page1Audiograms and
        /// Page2Audiograms elements.
        /// </summary>
        public AudiogramPrintout Page1Audiograms { get; set; }
        public AudiogramPrintout Page2Audiograms { get; set; }
        /// <summary>
        /// Exposes reportLogoPath, which is saved and loaded under the ReportLogoPath element.
        /// </summary>
        public string LogoPath
        {
            get
            {
                return reportLogoPath;
            }
            set
            {
                reportLogoPath = value;
            }
        }
        public ViewMode SpeechPrintMode
        {
            get
            {
                return speechPrintMode;
            }
            set
            {
                speechPrintMode = value;
            }
        }

    }
}
