/*
 * Builds the bill unit-price analysis part of a PDF from an XML bill node. It first loads the
 * sibling Rcjhz summary into dicRcj, keyed by RcjId. It then walks the bill's QdBt groups and Qdmx
 * items, starting a new landscape A4 page for each item that has children, and hands each one to
 * WriteQdmxFxToPdf. One template, a first-page flag and the counter iqdmx are shared across those
 * calls. A final call with a null node and bLast set finishes the output, and any failed step or
 * exception returns false.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        /// <summary>
        /// Searches the children of xmlndqd's parent for the first one named Rcjhz and records each
        /// of its RcjhzMx children. The search stops at that Rcjhz even if it is empty. Returns
        /// false if a record fails or anything throws, for example when there is no parent.
        /// </summary>
        private bool ReadFromRcj(XmlNode xmlndqd)
        {
            // Cleared first so that only this project's summary is available for lookups.
            dicRcj.Clear();
            try
            {
                XmlNode prjnode = xmlndqd.ParentNode;
                if (prjnode.HasChildNodes)
                {
                    XmlNode xmlndhz, xmlndmx;
                    for (int i = 0; i < prjnode.ChildNodes.Count; i++)
                    {
                        xmlndhz = prjnode.ChildNodes[i];
                        if (xmlndhz.LocalName == "Rcjhz")
                        {
                            if (!xmlndhz.HasChildNodes)
                                break;
                            for (int j = 0; j < xmlndhz.ChildNodes.Count; j++)
                            {
                                xmlndmx = xmlndhz.ChildNodes[j];
                                if (xmlndmx.LocalName == "RcjhzMx" && !RecordRcj(xmlndmx))
                                    return false;
                            }
                            break;
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts one RcjhzMx element into a dic_rcj: name and spec are concatenated into
        /// strmcggxh, while unit and price stay as strings. A missing attribute becomes an empty
        /// string.
        /// </summary>
        private bool RecordRcj(XmlNode xmlnd)
        {
            dic_rcj rcj = default(dic_rcj);
            // The array first holds attribute names and is then overwritten in place with their
            // values, so the index order matters: 0 is name, 1 is spec, 2 is unit and 3 is price.
            string[] strAttrs = new string[] { "Mc", "Ggxh", "Dw", "Dj" };
            string strRcjId = "";
            try
            {
                if (xmlnd.Attributes.GetNamedItem("RcjId") != null)
                    strRcjId = xmlnd.Attributes.GetNamedItem("RcjId").Value;
                for (int i = 0; i < strAttrs.GetLength(0); i++)
                {
                    if (xmlnd.Attributes.GetNamedItem(strAttrs[i]) != null)
                        strAttrs[i] = xmlnd.Attributes.GetNamedItem(strAttrs[i]).Value;
                    else
                        strAttrs[i] = "";
                }
                rcj.strmcggxh = strAttrs[0] + strAttrs[1];
                rcj.strdw = strAttrs[2];
                rcj.strdj = strAttrs[3];
                // For a duplicate RcjId the first record is kept and later ones are dropped
                // without an error.
                if (!dicRcj.ContainsKey(strRcjId))
                    dicRcj.Add(strRcjId, rcj);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fails early if the summary cannot be loaded, because the per-item pages rely on dicRcj.
        /// </summary>
        private bool WriteQdmxToPdf(XmlNode xmlndqd)
        {
            msgfm.SetMessage("分部分项工程量清单综合单价分析表");
            if (!ReadFromRcj(xmlndqd))
            {
                MessageBox.Show("读取人材机汇总表信息失败");
                return false;
            }
            XmlNode xmlndmx, xmlndz;
            XmlNodeList xmlndlstqdmx, xmlndlstqdfbfx;
            // A single template is created here and passed to every WriteQdmxFxToPdf call.
            PdfTemplate pdft = cb.CreateTemplate(50f, 50f);
            bool bqdFirstPage = true;
            bool bLast = false;
            iqdmx = 1; //每个清单综合单价分析表的累计条数
            try
            {
                if (xmlndqd.HasChildNodes)
                {
                    xmlndlstqdmx = xmlndqd.ChildNodes;
                    for (int i = 0; i < xmlndlstqdmx.Count; i++)
                    {
                        xmlndmx = xmlndlstqdmx[i];
                        if (xmlndmx.LocalName == "QdBt")
                        {
                            if (xmlndmx.HasChildNodes)
                            {
                                xmlndlstqdfbfx = xmlndmx.ChildNodes;
                                for (int j = 0; j < xmlndlstqdfbfx.Count; j++)
                                {
                                    xmlndz = xmlndlstqdfbfx[j];
                                    // Only nodes with children produce a page, so empty nodes
                                    // neither print nor advance iqdmx.
                                    if (xmlndz.HasChildNodes)
                                    {
                                        document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                                        document.NewPage();
                                        if (!WriteQdmxFxToPdf(pdft, xmlndz, bqdFirstPage, bLast))
                                            return false;
                                        // The flag is true only for the first item written,
                                        // whether it came from a QdBt group or a plain Qdmx.
                                        if (bqdFirstPage)
                                            bqdFirstPage = false;
                                        iqdmx++;
                                    }
                                }
                            }
                        }
                        else if (xmlndmx.LocalName == "Qdmx" && xmlndmx.HasChildNodes)
                        {
                            document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                            document.NewPage();
                            if (!WriteQdmxFxToPdf(pdft, xmlndmx, bqdFirstPage, bLast))
                                return false;
                            if (bqdFirstPage)
                                bqdFirstPage = false;
                            iqdmx++;
                        }
                    }
                }
                // This closing call runs even when no item was written, in which case bqdFirstPage
                // is still true.
                bLast = true;
                if (!WriteQdmxFxToPdf(pdft, null, bqdFirstPage, bLast))
                    return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
