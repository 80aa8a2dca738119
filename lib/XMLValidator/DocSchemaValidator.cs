/*
 * Validates an XSD file, or an XML file against an XSD, and returns every problem as text, one per
 * line. Both public methods clear the shared error buffer and check that the files exist. They
 * then pass their work to Run, which also records thrown exceptions. Validation events go through
 * OnValidation and AddError into the same buffer, so one instance should serve one check at a
 * time.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace XMLValidator
{
    /// <summary>
    /// 用XSD检查文档：返回空串表示通过，否则返回全部错误（每条一行）
    /// </summary>
    public class DocSchemaValidator
    {
        /// <summary>
        /// Shared by all checks on this instance. Each public method clears it before it starts.
        /// </summary>
        private StringBuilder sbErrors = new StringBuilder();

        /// <summary>
        /// 检查XSD文件本身是否正确
        /// </summary>
        /// <param name="strSchemaFile">XSD文件</param>
        /// <returns>空串-正确；否则为错误信息</returns>
        public string ValidateSchema(string strSchemaFile)
        {
            sbErrors.Length = 0;
            if (string.IsNullOrEmpty(strSchemaFile) || !File.Exists(strSchemaFile))
            {
                return strSchemaFile + "文件不存在！";
            }
            return Run(delegate
            {
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                schemaSet.ValidationEventHandler += new ValidationEventHandler(OnValidation);
                // A null namespace takes the target namespace declared in the schema itself.
                schemaSet.Add(null, strSchemaFile);
                schemaSet.Compile();
            });
        }

        /// <summary>
        /// 用XSD检查XML文件
        /// </summary>
        /// <param name="strXmlFile">要检查的XML文件</param>
        /// <param name="strSchemaFile">XSD文件</param>
        /// <returns>空串-通过；否则为错误信息（行、列和原因）</returns>
        public string ValidateAgainstSchema(string strXmlFile, string strSchemaFile)
        {
            sbErrors.Length = 0;
            if (string.IsNullOrEmpty(strXmlFile) || !File.Exists(strXmlFile))
            {
                return strXmlFile + "文件不存在！";
            }
            if (string.IsNullOrEmpty(strSchemaFile) || !File.Exists(strSchemaFile))
            {
                return strSchemaFile + "文件不存在！";
            }
            return Run(delegate
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                // Warnings are collected too, and OnValidation prefixes them with 警告.
                settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.Schemas.Add(null, strSchemaFile);
                settings.ValidationEventHandler += new ValidationEventHandler(OnValidation);
                using (XmlReader reader = XmlReader.Create(strXmlFile, settings))
                {
                    // Reading to the end drives validation. Every problem arrives through
                    // OnValidation while the loop runs.
                    while (reader.Read())
                    {
                    }
                }
            });
        }

        /// <summary>
        /// 执行检查，把异常也记为错误，返回全部错误信息
        /// </summary>
        private string Run(Action check)
        {
            // Schema and XML exceptions carry a line and position. Any other exception adds only
            // its message.
            try
            {
                check();
            }
            catch (XmlSchemaException ex)
            {
                AddError(ex.LineNumber, ex.LinePosition, ex.Message);
            }
            catch (XmlException ex)
            {
                AddError(ex.LineNumber, ex.LinePosition, ex.Message);
            }
            catch (Exception ex)
            {
                sbErrors.Append(ex.Message).Append("\r\n");
            }
            return sbErrors.ToString();
        }

        private void OnValidation(object sender, ValidationEventArgs e)
        {
            string strLevel = e.Severity == XmlSeverityType.Warning ? "警告：" : "";
            // Events without an exception have no position, so only the message is recorded.
            if (e.Exception != null)
            {
                AddError(e.Exception.LineNumber, e.Exception.LinePosition, strLevel + e.Message);
            }
            else
            {
                sbErrors.Append(strLevel).Append(e.Message).Append("\r\n");
            }
        }

        private void AddError(int iLine, int iPos, string strMsg)
        {
            sbErrors.Append("第").Append(iLine).Append("行第").Append(iPos).Append("列：").Append(strMsg).Append("\r\n");
        }
    }
}
