/*
 * Reads text values from XML settings files whose paths come from appSettings. Both GetText
 * overloads load the file fresh on every call and take the first child of the root whose element
 * name matches the requested kind. The two-argument overload then returns that element's text, or
 * scans its children for one whose name attribute equals the given name. The three-argument
 * overload serves only popup-page kinds and returns six dialog settings from the matching child.
 * Failures inside each try block reach the caller as an XmlException that carries the original
 * message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace Core.Common
{
    /// <summary>
    ///[概  要] SettingXml値取得クラス
    /// </summary>
    public sealed class SettingReader
    {
        /// <summary>
        ///[概  要] テキスト取得メソッド
        /// </summary>
        /// <param name=" kind">取得対象種別</param>
        /// <param name=" name">取得対象属性名</param>
        /// <overloads>
        ///[概  要] テキスト取得メソッド
        ///[説  明] 指定対象テキストを取得する
        ///[引  数] 引数1：種別、引数2：属性名(省略可)
        ///[備  考] 引数1...SettingXmlファイルの種別を指す
        ///         引数2...SettingXmlの種別要素の属性値でNULL可
        /// </overloads>
        public static string GetText(TextKind kind, string name)
        {

            XmlDocument xmlDocument = new XmlDocument();
            // CommonPage and CommonPopUpPage read the file at SystemXmlPath, and every other kind
            // reads the file at UserXmlPath.
            if (kind == TextKind.CommonPage || kind == TextKind.CommonPopUpPage)
            {
                xmlDocument.Load(ConfigurationManager.AppSettings["SystemXmlPath"]);
            }
            else
            {
                xmlDocument.Load(ConfigurationManager.AppSettings["UserXmlPath"]);
            }

            XmlElement xEl = xmlDocument.DocumentElement;
            IEnumerator xNodeIE = xEl.GetEnumerator();
            XmlNode xNode = null;
            String xmlText = "";

            // Maps the kind to the element name to find. PopUpPage, CommonPopUpPage and any kind
            // not listed leave xmlText empty, so no element can match; the popup kinds are served
            // by the three-argument overload.
            switch (kind)
            {
                case TextKind.CommonPage:
                    xmlText = "CommonPage";
                    break;

                case TextKind.EventLog:
                    xmlText = "EventLog";
                    break;

                case TextKind.DBConnection:
                    xmlText = "DBConnection";
                    break;

                case TextKind.SQL:
                    xmlText = "SQL";
                    break;

                case TextKind.URL:
                    xmlText = "URL";
                    break;

                case TextKind.FilePath:
                    xmlText = "FilePath";
                    break;

                case TextKind.Message:
                    xmlText = "Message";
                    break;
                   case TextKind.SmtpServer:
                    xmlText = "SmtpServer";
                    break;
                case TextKind.PopUpPage:
                default:
                    break;
            }
            // If no child element matches, xNode ends as null and the lookup below fails.
            while (xNodeIE.MoveNext())
            {
                xNode = (XmlNode)xNodeIE.Current;
                // The name comparison is exact and case-sensitive, and the first matching child
                // wins.
                if (xNode.Name == xmlText)
                {
                    break;
                }
                xNode = null;
            }

            try
            {
                // EventLog,DBConnection,SmtpServerは属性の条件判断しない
                // でノードの値を直接返す
                if ( kind == TextKind.EventLog || 
                    kind == TextKind.DBConnection ||
                    kind == TextKind.SmtpServer
                    )
                {
                    // For these three kinds the name argument is ignored. InnerText joins the text
                    // of all descendants of the element.
                    return xNode.InnerText;
                }

                // Children are scanned in document order, comment nodes are skipped, and the first
                // child whose name attribute equals name is returned. A non-comment child without
                // a name attribute makes the lookup throw, and the catch below turns that into an
                // XmlException.
                xNodeIE = xNode.GetEnumerator();
                XmlNode eventNode;
                while (xNodeIE.MoveNext())
                {
                    eventNode = (XmlNode)xNodeIE.Current;
                    if (eventNode.NodeType != XmlNodeType.Comment)
                    {
                        if (eventNode.Attributes["name"].Value == name)
                        {
                            return eventNode.InnerText;
                        }
                    }
                }

                // This is thrown inside the try block, so the catch below also rewraps it and
                // callers see an XmlException rather than a NodeNotFoundException.
                throw new NodeNotFoundException();
            }
            catch (Exception exp)
            {
                // Only the message is carried over; the original exception is not attached as the
                // inner exception.
                throw new XmlException(exp.Message);
            }
        }

        /// <summary>
        ///[概  要] テキスト取得メソッド(overload)
        /// </summary>
        /// <param name=" kind">取得対象種別</param>
        /// <param name=" name">取得対象属性名</param>
        /// <overloads>
        ///[概  要] テキスト取得メソッド
        ///[説  明] 指定対象テキストを取得する
        ///[引  数] 引数1：種別、引数2：属性名(省略可)
        ///[備  考] 引数1...SettingXmlファイルの種別を指す
        ///         引数2...SettingXmlの種別要素の属性値でNULL可
        /// </overloads>
        public static string[] GetText(TextKind kind, string name, string dummy)
        {
            // The slots are 0 Title, 1 URL, 2 DialogTop, 3 DialogLeft, 4 DialogWidth and 5
            // DialogHeight. A slot stays null when its child element is absent. The dummy argument
            // is never read; it only gives this overload a different signature.
            string[] retItems = new string[6];
            string xmlPath;
            // Only the two popup kinds are accepted. Any other kind throws NodeNotFoundException
            // here, outside the try block, so it reaches the caller without being wrapped.
            if(kind == TextKind.CommonPopUpPage)
            {
                xmlPath = ConfigurationManager.AppSettings["SystemXmlPath"];
            }
            else if (kind == TextKind.PopUpPage)
            {
                xmlPath = ConfigurationManager.AppSettings["UserXmlPath"];
            }
            else
            {
                throw new NodeNotFoundException();
            }

            XmlDocument xmlDocument = new XmlDocument();            
            xmlDocument.Load(xmlPath);


            XmlElement xEl = xmlDocument.DocumentElement;
            IEnumerator xNodeIE = xEl.GetEnumerator();
            XmlNode xNode = null;
            String xmlText = "";
            
            switch (kind) {
                case TextKind.CommonPopUpPage:
                    xmlText = "CommonPopUpPage";
                    break;
                case TextKind.PopUpPage:
                    xmlText = "PopUpPage";
                    break;
            }
            while (xNodeIE.MoveNext())
            {
                xNode = (XmlNode)xNodeIE.Current;

                if (xNode.Name == xmlText)
                {
                    break;
                }
                xNode = null;
            }
          
            try
            {
                xNodeIE = xNode.GetEnumerator();
                XmlNode eventNode,tmpNode;

                while (xNodeIE.MoveNext())
                {
                    eventNode = (XmlNode)xNodeIE.Current;
                    if (eventNode.NodeType != XmlNodeType.Comment)
                    {
                        // The first item with a matching name attribute is used. Its child
                        // elements fill the slots by element name with their values trimmed, and
                        // if a child name repeats, the later value overwrites the earlier one. The
                        // array is returned even if some slots are still null.
                        if (eventNode.Attributes["name"].Value == name)
                        {
                            IEnumerator Ietemp = eventNode.GetEnumerator();
                            while (Ietemp.MoveNext())
                            {
                                tmpNode = (XmlNode)Ietemp.Current;
                                if (tmpNode.Name == "Title")
                                {
                                    retItems[0] = tmpNode.InnerText.Trim();
                                }
                                else if (tmpNode.Name == "URL")
                                {
                                    retItems[1] = tmpNode.InnerText.Trim();
                                }
                                else if (tmpNode.Name == "DialogTop")
                                {
                                    retItems[2] = tmpNode.InnerText.Trim();
                                }
                                else if (tmpNode.Name == "DialogLeft")
                                {
                                    retItems[3] = tmpNode.InnerText.Trim();
                                }
                                else if (tmpNode.Name == "DialogWidth")
                                {
                                    retItems[4] = tmpNode.InnerText.Trim();
                                }
                                else if (tmpNode.Name == "DialogHeight")
                                {
                                    retItems[5] = tmpNode.InnerText.Trim();
                                }
                            }

                            return retItems;
                        }
                    }
                }

                // As in the other overload, this is caught below and rethrown as an XmlException.
                throw new NodeNotFoundException();
            }
            catch (Exception exp)
            { 
                throw new XmlException(exp.Message);
            }
        }
    }
}
