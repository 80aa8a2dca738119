/*
 * Walks the children of the given XML node and writes one landscape A4 PDF section per item that
 * has content: each child of a "Csxm2Bt" group node, or a "Csxm2Mx" node itself. Each item goes to
 * WriteCsxmFxToPdf together with one shared page-number template, a flag that is true only for the
 * first item written, and a last-page flag. After the loop, one more call with a null node and the
 * last-page flag set closes the output. Any false result or exception stops the work and returns
 * false.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using iTextSharp.text.pdf;
using iTextSharp.text;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        //***********************************************************************
        //功能：     输出措施项目清单综合单价分析表到IText的PDF文件
        //***********************************************************************
        private bool WriteCsxmMxToPDF(XmlNode xmlndqd)
        {
            // Sets the first column header in the shared strcolQdmx array before any section is
            // written.
            strcolQdmx[0] = "序号";
            msgfm.SetMessage("措施项目清单综合单价分析表");

            XmlNode xmlhq, xmlndcj;
            XmlNodeList xmlnlhq, xmlnlcj;
            bool bhbje = true;  //如果true，说明是第一个要输出到pdf中的项目，否则如果是false说明是第一个项目之外的项目
            // The item counter restarts at 1 on every call and advances once per written item.
            icsmx = 1;
            bool bislastpage = false;
            // The same template object is passed to every WriteCsxmFxToPdf call, including the
            // final one.
            PdfTemplate pdftplNumbering = cb.CreateTemplate(50, 50);
            try
            {
                if (xmlndqd.HasChildNodes)
                {
                    xmlnlhq = xmlndqd.ChildNodes;
                    for (int i = 0; i < xmlnlhq.Count; i++)
                    {
                        xmlhq = xmlnlhq[i];
                        if (xmlhq.LocalName == "Csxm2Bt")
                        {
                            if (xmlhq.HasChildNodes)
                            {
                                xmlnlcj = xmlhq.ChildNodes;
                                for (int j = 0; j < xmlnlcj.Count; j++)
                                {
                                    xmlndcj = xmlnlcj[j];
                                    // An item is written only if its first child has children of
                                    // its own; an empty item gets no page and does not advance
                                    // icsmx.
                                    if (xmlndcj.HasChildNodes && xmlndcj.ChildNodes[0].HasChildNodes)
                                    {
                                        // The size is set before NewPage so that the new page
                                        // opens in landscape.
                                        document.SetPageSize(PageSize.A4.Rotate());//横向
                                        document.NewPage();
                                        if (!WriteCsxmFxToPdf(pdftplNumbering, xmlndcj, bhbje, bislastpage))
                                        {
                                            return false;
                                        }
                                        if (bhbje)
                                        {
                                            bhbje = false;
                                        }
                                        icsmx++;
                                    }
                                }
                            }
                        }
                        else if (xmlhq.LocalName == "Csxm2Mx")
                        {
                            if (xmlhq.HasChildNodes && xmlhq.ChildNodes[0].HasChildNodes)
                            {
                                document.SetPageSize(PageSize.A4.Rotate());//横向
                                document.NewPage();
                                if (!WriteCsxmFxToPdf(pdftplNumbering, xmlhq, bhbje, bislastpage))
                                {
                                    return false;
                                }
                                if (bhbje)
                                {
                                    bhbje = false;
                                }
                                icsmx++;
                            }
                        }
                    }
                }
                // This final call happens even when no item was written, and then bhbje is still
                // true.
                bislastpage = true;

                if (!WriteCsxmFxToPdf(pdftplNumbering, null, bhbje, bislastpage))
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
