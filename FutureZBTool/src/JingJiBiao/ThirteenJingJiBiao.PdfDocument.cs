/*
 * Builds the tender pricing PDF from a cover variable library and a pricing XML file, and returns
 * whether every step succeeded. It first reads the XML header attributes and, for each single
 * project (Dxgcxx), the amounts of its unit projects (Dwgcxx) into a TBDxgc list. It then fills
 * the cover field array, draws the cover and fee pages chosen by iJJBType, and for type 0 appends
 * the imported explanation and signature PDFs. For types 1 and 2 it writes a summary table and
 * then passes the list to WriteSubTable. The shared fields docJJB, writerJJB, cbTemp, rootOutline
 * and pdTemp carry the document state between these steps.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Windows.Forms;
using ZTBCommonLib;
using System.IO;
using System.Xml;
using System.Drawing.Printing;
using JuPerDataTypeClassLib;
using System.Xml.Schema;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Web.Services.Description;

namespace JingJiBiao
{
    /// <summary>
    /// 十三清单下清单报价相关方法
    /// </summary>
    partial class ThirteenJingJiBiao
    {
        #region 生成招标控制价、投标报价、工程计价总说明共同方法


        /// <summary>
        ///  建设工程工程量清单计价表生成
        /// </summary>
        /// <param name="strJJB">变量库文件</param>
        /// <param name="strZsmFile">总说明PDF文件</param>
        /// <param name="signatureAttachmentPdf">编制人及复核人加盖执业印章页PDF文件</param>
        /// <param name="strPDF">PDF保存文件</param>
        /// <param name="strBlk">封面变量库文件</param>
        bool WriteCellToPDF(string strJJB, string strZsmFile, string signatureAttachmentPdf, string strPDF, string strBlk)
        {
            // Set to 1 at the start and replaced by writerJJB.PageNumber once the cover and any
            // attached pages have been written.
            iPageCount = 1;
            Font messageFont = new Font(baseSunFont, 10);
            try
            {
                // 首先生成一张空白页
                Paragraph ph = new Paragraph("  ", messageFont);
                ph.Alignment = Element.ALIGN_LEFT;
                // The blank paragraph gives the document its first page. If the first Add throws,
                // it is tried once more. A second failure reaches the outer catch, which logs it
                // and returns false.
                try
                {
                    docJJB.Add(ph);
                }
                catch (Exception)
                {
                    docJJB.Add(ph);
                }

                // dicBlk receives the cover variable library from strBlk, and dicTemp receives the
                // header attributes of the pricing XML. When the cover fields are filled, a value
                // in dicTemp wins over one in dicBlk.
                Dictionary<string, JingJiBiaoForm.Value> dicBlk = new Dictionary<string, JingJiBiaoForm.Value>(50);
                Dictionary<string, JingJiBiaoForm.Value> dicTemp = new Dictionary<string, JingJiBiaoForm.Value>(20);
                // 读取变量库文件
                if (!SaveXMLtoDic(strBlk, dicBlk))
                {
                    // The document is closed before false is returned, so nothing more can be
                    // added to it after this failure.
                    MessageBox.Show("读取变量库文件失败");
                    docJJB.Close();
                    return false;
                }

                msgfm.SetProgressBarIncrement(1, "正在生成工程量清单封面...");
                int iTemp = 0;
                // Single projects are numbered from 1 across the whole file. Unit projects are
                // numbered from 1 within each single project, because iDwNo is reset when the
                // closing Dxgcxx tag is reached.
                int iDxNo = 1;//单项工程序号
                int iDwNo = 1;//单位工程序号
                List<TBDxgc> lstProject = new List<TBDxgc>(20);
                // The reader streams strJJB once and is closed after the loop or in the inner
                // catch. WriteSubTable later receives the same path.
                XmlTextReader reader = new XmlTextReader(strJJB);
                try
                {
                    string strFyxlb = "";//费用类别
                    string strFyje = "";//费用金额
                    string strFyzgj = "";
                    // These sums collect the fee lines of a single unit project and are reset at
                    // each Dwgcxx.
                    decimal decGczjf = 0.0M;
                    decimal decQtxmf = 0.0M;
                    decimal decQyef = 0.0M;
                    decimal decCES = 0.0M;
                    string nodename = "";//根据招标最高限价、投标报价、招标控制会签才有在改变
                    // nodename chooses which header element is read besides JingJiBiao. For an
                    // iJJBType other than 0, 1 or 2 it stays empty, so only JingJiBiao attributes
                    // are collected.
                    if (iJJBType == 0)
                    {
                        nodename = "ZhaoBiaoXx";
                    }
                    else if (1 == iJJBType)
                    {
                        nodename = "TouBiaoXx";
                    }
                    else if (2 == iJJBType)
                    {
                        nodename = "ZhaoBiaoKzXx";
                    }
                    string strNewName = "";
                    while (reader.Read())
                    {
                        if (XmlNodeType.Element == reader.NodeType)
                        {
                            // Every attribute of a matching header element goes into dicTemp under
                            // its own name. If the same name appears again, later in the file, it
                            // replaces the earlier value.
                            if (reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase) ||
                                reader.LocalName.Equals(nodename, StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (reader.HasAttributes)
                                {
                                    iTemp = reader.AttributeCount;
                                    for (int i = 0; i < iTemp; i++)
                                    {
                                        reader.MoveToAttribute(i);
                                        strTemp = reader.Value;
                                        FileImage.GetXmlValue(ref strTemp, false);
                                        JingJiBiaoForm.Value varItem = new JingJiBiaoForm.Value();
                                        varItem.type = "";
                                        varItem.str = strTemp;
                                        varItem.shuoming = "";
                                        // The BiaoDuanNO value is stored under the key BiaoDuanBM.
                                        // If both attributes occur, whichever is read last is
                                        // kept.
                                        if (reader.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strNewName = "BiaoDuanBM";
                                        }
                                        else
                                        {
                                            strNewName = reader.LocalName;
                                        }

                                        if (dicTemp.ContainsKey(strNewName))
                                        {
                                            dicTemp[strNewName] = varItem;
                                        }
                                        else
                                        {
                                            dicTemp.Add(strNewName, varItem);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase) && reader.HasAttributes)
                            {
                                // Each Dxgcxx that has attributes becomes one TBDxgc numbered by
                                // iDxNo. A Dxgcxx without attributes is skipped, and the Dwgcxx
                                // elements inside it match no branch of the outer loop.
                                TBDxgc varItem = new TBDxgc();
                                varItem.tbDxgc.Xh = iDxNo;

                                iTemp = reader.AttributeCount;
                                for (int i = 0; i < iTemp; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    strTemp = reader.Value;
                                    FileImage.GetXmlValue(ref strTemp, false);
                                    if (reader.LocalName.Equals("Dxgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        varItem.tbDxgc.Mc = strTemp;
                                    }
                                    else if (reader.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // An amount counts as zero when
                                        // DataTypeConvert.ConvertToDecimal(strTemp, 2) has a
                                        // magnitude below 0.0005. A zero amount is shown as a
                                        // blank for type 0 and as "0" for the other types. Any
                                        // other amount keeps its original text. For example,
                                        // "0.00" becomes " " for type 0 and "0" for type 1, while
                                        // "12.345" is stored unchanged.
                                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                                        if (Math.Abs(decTemp) < 0.0005M)
                                        {
                                            if (iJJBType == 0)
                                            {
                                                strTemp = " ";
                                            }
                                            else
                                            {
                                                strTemp = "0";
                                            }
                                        }
                                        varItem.tbDxgc.Je = strTemp;
                                    }
                                    else if (reader.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Zgj follows the same zero rule as Je.
                                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                                        if (Math.Abs(decTemp) < 0.0005M)
                                        {
                                            if (iJJBType == 0)
                                            {
                                                strTemp = " ";
                                            }
                                            else
                                            {
                                                strTemp = "0";
                                            }
                                        }
                                        varItem.tbDxgc.Zgj = strTemp;
                                    }
                                    else if (reader.LocalName.Equals("Aqwmf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Aqwmf follows the same zero rule as Je.
                                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                                        if (Math.Abs(decTemp) < 0.0005M)
                                        {
                                            if (iJJBType == 0)
                                            {
                                                strTemp = " ";
                                            }
                                            else
                                            {
                                                strTemp = "0";
                                            }
                                        }
                                        varItem.tbDxgc.Aqwmf = strTemp;
                                    }
                                    else if (reader.LocalName.Equals("Gf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Gf follows the same zero rule as Je.
                                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                                        if (Math.Abs(decTemp) < 0.0005M)
                                        {
                                            if (iJJBType == 0)
                                            {
                                                strTemp = " ";
                                            }
                                            else
                                            {
                                                strTemp = "0";
                                            }
                                        }
                                        varItem.tbDxgc.Gf = strTemp;
                                    }
                                }

                                // This loop consumes the reader up to the matching closing Dxgcxx,
                                // so the outer loop resumes after this single project. Every
                                // Dwgcxx inside it is handled here; if the closing tag never
                                // comes, reading runs to the end of the file.
                                while (reader.Read())
                                {
                                    // The name is tested without checking the node type. A closing
                                    // Dwgcxx tag has no attributes, so it fails the HasAttributes
                                    // test and is ignored.
                                    if (reader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (reader.HasAttributes)
                                        {
                                            // These defaults are replaced by the computed sums
                                            // below whenever the entry is added.
                                            TBDxDwGc varTemp = new TBDxDwGc();
                                            varTemp.Xh = iDwNo;
                                            varTemp.Mc = "";
                                            varTemp.Je = "0";
                                            varTemp.Zgj = "0";
                                            varTemp.Aqwmf = "0";
                                            varTemp.Gf = "0";
                                            iTemp = reader.AttributeCount;
                                            for (int i = 0; i < iTemp; i++)
                                            {
                                                reader.MoveToAttribute(i);
                                                strTemp = reader.Value;
                                                FileImage.GetXmlValue(ref strTemp, false);
                                                if (reader.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    varTemp.Mc = strTemp;
                                                }
                                            }

                                            // Resetting here keeps the fee lines of one unit
                                            // project from adding into the next.
                                            strFyxlb = "";
                                            strFyje = "";
                                            strFyzgj = "";
                                            decGczjf = 0.0M;
                                            decQtxmf = 0.0M;
                                            decQyef = 0.0M;
                                            decCES = 0.0M;

                                            // Reads to the closing Dwgcxx of this unit project.
                                            // Only FywjMx elements inside it change the sums.
                                            while (reader.Read())
                                            {
                                                if (XmlNodeType.Element == reader.NodeType)
                                                {
                                                    if (reader.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        // The three fee strings are not cleared between
                                                        // FywjMx elements. An attribute missing from one
                                                        // element therefore keeps the value it had in the
                                                        // previous FywjMx of the same unit project.
                                                        iTemp = reader.AttributeCount;
                                                        for (int i = 0; i < iTemp; i++)
                                                        {
                                                            reader.MoveToAttribute(i);
                                                            strTemp = reader.Value;
                                                            FileImage.GetXmlValue(ref strTemp, false);
                                                            if (reader.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                                            {
                                                                strFyxlb = strTemp;
                                                            }
                                                            else if (reader.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                                            {
                                                                strFyje = strTemp;
                                                            }
                                                            else if (reader.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                                                            {
                                                                strFyzgj = strTemp;
                                                            }
                                                        }

                                                        if (!string.IsNullOrEmpty(strFyxlb))
                                                        {
                                                            // Categories are matched as exact strings. 2.2.1
                                                            // adds Je to decQyef (shown as Aqwmf), 4 adds Je to
                                                            // decCES (Gf), and 6 adds Je to decGczjf (Je).
                                                            // Categories 1 and 2 add Zgj, and 3.2 adds Je, both
                                                            // to decQtxmf (Zgj); any other category is ignored.
                                                            // For example, a line with Fyxlb 1 and Zgj 100 plus
                                                            // a line with Fyxlb 3.2 and Je 50 give decQtxmf =
                                                            // 150, and Zgj becomes GetNumString(150, 2).
                                                            if (strFyxlb.Equals("2.2.1"))
                                                            {
                                                                decQyef += DataTypeConvert.ConvertToDecimal(strFyje, 2);
                                                            }
                                                            else if (strFyxlb.Equals("4"))
                                                            {
                                                                decCES += DataTypeConvert.ConvertToDecimal(strFyje, 2);
                                                            }
                                                            else if (strFyxlb.Equals("6"))
                                                            {
                                                                decGczjf += DataTypeConvert.ConvertToDecimal(strFyje, 2);
                                                            }
                                                            else if (strFyxlb.Equals("1") || strFyxlb.Equals("2"))
                                                            {
                                                                decQtxmf += DataTypeConvert.ConvertToDecimal(strFyzgj, 2);
                                                            }
                                                            else if (strFyxlb.Equals("3.2"))
                                                            {
                                                                decQtxmf += DataTypeConvert.ConvertToDecimal(strFyje, 2);
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (XmlNodeType.EndElement == reader.NodeType && reader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    break;
                                                }
                                            }

                                            // The key is the running iDwNo, which only advances
                                            // after a successful add. The check keeps Add from
                                            // throwing on a repeated key.
                                            if (!varItem.dicDwgc.ContainsKey(iDwNo))
                                            {
                                                varTemp.Je = GetNumString(decGczjf, 2);
                                                varTemp.Zgj = GetNumString(decQtxmf, 2);
                                                varTemp.Aqwmf = GetNumString(decQyef, 2);
                                                varTemp.Gf = GetNumString(decCES, 2);
                                                varItem.dicDwgc.Add(iDwNo, varTemp);//添加工程信息
                                                iDwNo++;
                                            }
                                        }
                                    }
                                    else if (XmlNodeType.EndElement == reader.NodeType && reader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Reset before leaving so the next single project numbers
                                        // its unit projects from 1 again.
                                        iDwNo = 1;
                                        break;
                                    }
                                }

                                // A single project is added even if it contained no Dwgcxx.
                                lstProject.Add(varItem);
                                iDxNo++;
                            }
                        }
                    }
                    reader.Close();

                    // arrayZKTFmEn holds field keys on entry and is overwritten in place with
                    // their values. The XML header value is used first, then the cover library
                    // value, otherwise an empty string. After this loop the array holds values,
                    // not keys. For example, a key found in both dictionaries takes the dicTemp
                    // string.
                    iTemp = arrayZKTFmEn.Length;
                    for (int i = 0; i < iTemp; i++)
                    {
                        if (dicBlk.ContainsKey(arrayZKTFmEn[i]))
                        {
                            if (dicTemp.ContainsKey(arrayZKTFmEn[i]))
                            {
                                arrayZKTFmEn[i] = dicTemp[arrayZKTFmEn[i]].str;
                            }
                            else
                            {
                                arrayZKTFmEn[i] = dicBlk[arrayZKTFmEn[i]].str;
                            }
                        }
                        else
                        {
                            if (dicTemp.ContainsKey(arrayZKTFmEn[i]))
                            {
                                arrayZKTFmEn[i] = dicTemp[arrayZKTFmEn[i]].str;
                            }
                            else
                            {
                                arrayZKTFmEn[i] = "";
                            }
                        }
                    }

                    // Fixed positions in the filled array are copied into fields. strXmmc is used
                    // below as the project name in the explanation header and the summary title
                    // row.
                    strXmmc = arrayZKTFmEn[0];
                    strBiaoDuanNO = arrayZKTFmEn[16];
                    strBiaoDuanMC = arrayZKTFmEn[17];
                    strBzr = arrayZKTFmEn[5];
                    strFhr = arrayZKTFmEn[6];
                    strZbdlf = arrayZKTFmEn[18];

                    // Types 0 and 2 share CreateZbKzjFm but pass different bookmark pairs from
                    // arrayFmBookmark. Type 1 uses its own cover method.
                    if (iJJBType == 0)//封面
                    {
                        CreateZbKzjFm(arrayFmBookmark[0], arrayFmBookmark[6]);
                        CreateZbFei();
                    }
                    else if (1 == iJJBType)
                    {
                        CreateTbFm();
                        CreateTbFei();
                    }
                    else if (2 == iJJBType)
                    {
                        CreateZbKzjFm(arrayFmBookmark[1], arrayFmBookmark[7]);
                        CreateKzjFei();
                    }
                    // Only type 0 appends the explanation and signature PDFs. If a file does not
                    // exist, its section is skipped without a message.
                    if (iJJBType == 0)//招标最高限价加束总说明
                    {
                        if (File.Exists(strZsmFile))
                        {
                            docJJB.NewPage();
                            // Each attached section starts on a new page with a FIT destination.
                            // The PdfOutline constructor attaches the bookmark to rootOutline, so
                            // ot needs no further use.
                            pdTemp = new PdfDestination(PdfDestination.FIT);
                            cbTemp = writerJJB.DirectContent;
                            rootOutline = cbTemp.RootOutline;
                            PdfOutline ot;
                            ot = new PdfOutline(rootOutline, pdTemp, "工程计价总说明"); //生成标签

                            // The frame runs between the left and right margins, from 10 points
                            // above the bottom margin. It leaves 110 points under the top margin
                            // for the heading and the info table. For a 595 by 842 page with
                            // 36-point margins, this gives a width of 523 and a height of 660.
                            float ZsmX = docJJB.LeftMargin;
                            float ZsmY = docJJB.BottomMargin + 10;
                            float ZsmWidth = docJJB.PageSize.Width - docJJB.LeftMargin - docJJB.RightMargin;
                            float ZsmHight = docJJB.PageSize.Height - docJJB.TopMargin - docJJB.BottomMargin - 110;

                            PdfReader pdfZsm = new PdfReader(strZsmFile);
                            int iZsmPageN = pdfZsm.NumberOfPages;
                            // Only the first page's size is read, so its width sets the scale for
                            // every imported page.
                            Rectangle rec = pdfZsm.GetPageSize(1);
                            for (int i = 1; i <= iZsmPageN; i++)
                            {
                                if (i != 1)
                                {
                                    docJJB.NewPage();
                                }

                                // Each imported page gets a spacer, a centred title, another
                                // spacer and a three-column header row: the label, the project
                                // name and "page i of n".
                                ph = new Paragraph("  ", fontSun12);
                                docJJB.Add(ph);

                                ph = new Paragraph("总  说  明", fontSun18);
                                ph.Alignment = 1;
                                docJJB.Add(ph);
                                ph = new Paragraph("  ", messageFont);
                                docJJB.Add(ph);
                                // These are relative column widths of 210 : 1100 : 290, spread
                                // across the full page width.
                                int[] iZsmCol = new int[] { 210, 1100, 290 };
                                Table ztZsm = new Table(iZsmCol.GetLength(0));
                                ztZsm.SetWidths(iZsmCol);
                                ztZsm.BorderWidth = 0;
                                ztZsm.WidthPercentage = 100;
                                ztZsm.Cellpadding = 2;
                                ztZsm.Cellspacing = 2;
                                CreateNewCell("工程名称：", fontSun12, 0, 0, true, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, 0f, -1, ztZsm);
                                CreateNewCell(strXmmc, fontSun12, 0, 0, true, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, 0f, -1, ztZsm);
                                CreateNewCell("第" + i + "页 共" + iZsmPageN + "页", fontSun12, 0, 0, true, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, 0, -1, ztZsm);

                                docJJB.Add(ztZsm);

                                ztZsm.DeleteAllRows();

                                // GetImportedPage must come from the same writerJJB that draws the
                                // page, because the template belongs to that writer.
                                PdfImportedPage page1 = writerJJB.GetImportedPage(pdfZsm, i);
                                // lh scales the imported page horizontally to the document width,
                                // while the vertical scale is fixed at 0.9 with no offset. The
                                // page is therefore drawn from the bottom-left corner. For
                                // example, a 612-wide source on a 595-wide page gives lh ≈ 0.972.
                                float lh = docJJB.PageSize.Width / rec.Width;
                                cbTemp.AddTemplate(page1, lh, 0, 0, 0.9f, 0, 0);

                                // The frame and the "表-01" label are drawn on direct content on
                                // top of the template. The label starts 30 points left of the
                                // frame's right edge and 20 points below its bottom edge.
                                cbTemp.SetLineWidth(1);
                                cbTemp.Rectangle(ZsmX, ZsmY, ZsmWidth, ZsmHight);
                                cbTemp.Stroke();

                                cbTemp.BeginText();
                                cbTemp.SetFontAndSize(baseSunFont, 12);
                                cbTemp.MoveText(ZsmX + ZsmWidth - 30, ZsmY - 20);
                                cbTemp.ShowText("表-01");
                                cbTemp.EndText();
                            }
                        }

                        // Signature pages are imported with the same scaling as the explanation
                        // pages but get no heading, frame or label.
                        if (File.Exists(signatureAttachmentPdf))
                        {
                            docJJB.NewPage();
                            pdTemp = new PdfDestination(PdfDestination.FIT);
                            cbTemp = writerJJB.DirectContent;
                            rootOutline = cbTemp.RootOutline;
                            PdfOutline ot;
                            ot = new PdfOutline(rootOutline, pdTemp, "编制人及复核人加盖执业印章页"); //生成标签

                            PdfReader signPdf = new PdfReader(signatureAttachmentPdf);
                            int iZsmPageN = signPdf.NumberOfPages;
                            Rectangle rec = signPdf.GetPageSize(1);
                            for (int i = 1; i <= iZsmPageN; i++)
                            {
                                if (i != 1)
                                {
                                    docJJB.NewPage();
                                }

                                PdfImportedPage page1 = writerJJB.GetImportedPage(signPdf, i);
                                float lh = docJJB.PageSize.Width / rec.Width;
                                cbTemp.AddTemplate(page1, lh, 0, 0, 0.9f, 0, 0);
                            }
                        }
                    }

                    // Records the writer's page number after the cover, fee and attached pages are
                    // done.
                    iPageCount = writerJJB.PageNumber; //当前已有页数
                    // strBkmc stays empty for type 0, so no summary table is written. The value is
                    // still passed to WriteSubTable.
                    string strBkmc = "";
                    if (1 == iJJBType)
                    {
                        strBkmc = "投标报价";
                    }
                    else if (2 == iJJBType)
                    {
                        strBkmc = "招标控制价";
                    }

                    //写汇总表
                    int iDxgcCount = lstProject.Count;
                    if (!string.IsNullOrEmpty(strBkmc))
                    {
                        // The summary is keyed by single project number. Each project got a
                        // distinct Xh from the incrementing iDxNo, so the duplicate check drops
                        // nothing for lists built here.
                        Dictionary<int, TBDxDwGc> dicGc = new Dictionary<int, TBDxDwGc>(20);
                        for (int i = 0; i < iDxgcCount; i++)
                        {
                            if (!dicGc.ContainsKey(lstProject[i].tbDxgc.Xh))
                            {
                                dicGc.Add(lstProject[i].tbDxgc.Xh, lstProject[i].tbDxgc);
                            }
                        }

                        // SetPageSize takes effect on the next page. The summary therefore starts
                        // on an A4 page whatever size the earlier pages used.
                        docJJB.SetPageSize(PageSize.A4);
                        docJJB.NewPage();
                        pdTemp = new PdfDestination(PdfDestination.FIT);
                        cbTemp = writerJJB.DirectContent;
                        rootOutline = cbTemp.RootOutline;
                        CreateProjDxHz(dicGc, "建设项目" + strBkmc + "汇总表", strXmmc, rootOutline, true);
                        dicGc.Clear();
                    }

                    // WriteSubTable receives the XML path again together with the collected
                    // projects. On failure the collections are cleared and false is returned; the
                    // document is not closed here.
                    if (!WriteSubTable(strJJB, strBkmc, lstProject))
                    {
                        lstProject.Clear();
                        dicBlk.Clear();
                        dicTemp.Clear();
                        return false;
                    }

                    lstProject.Clear();
                }
                catch (Exception ex)
                {
                    // Closes the reader, which may already be closed, then logs the exception and
                    // returns false.
                    reader.Close();
                    LogClass.ExceptionLog(ex);
                    return false;
                }
                // Reached only when every step succeeded; the collections are cleared before true
                // is returned.
                dicBlk.Clear();
                dicTemp.Clear();
                return true;
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner block, such as a second failure adding the
                // first blank paragraph or an exception while reading the cover library.
                LogClass.ExceptionLog(ex);
                return false;
            }
        }

        #endregion
    }
}
