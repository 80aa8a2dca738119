using System;
using System.IO;
using System.Text;
using AxiWebPDF;
using BelleTix;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// Word → PDF conversion (ConvertDoc2Pdf, Converter.ConverterServices; LibreOffice does the work) and the
    /// signatures that the PDF reader stand-in finds in a file. Needs libreoffice and poppler-utils;
    /// WinForms: run under xvfb-run.
    /// </summary>
    public class ConverterTests
    {
        private static string Temp(string ext)
        {
            return Path.Combine(Path.GetTempPath(), "conv_" + Guid.NewGuid().ToString("N") + ext);
        }

        [Fact]
        public void ConvertDoc2Pdf_TurnsADocumentIntoAPdfWithItsPages()
        {
            string doc = Temp(".rtf");
            string pdf = Temp(".pdf");
            File.WriteAllText(doc, "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Times New Roman;}}\\f0 Tender page one\\page Tender page two\\par}", Encoding.ASCII);
            Assert.True(WordLib.CheckWordVersion(new JingJiBiao.MessageForm()));

            ConvertDoc2Pdf conv = new ConvertDoc2Pdf();
            conv.from = doc;
            conv.to = pdf;
            conv.Convert();

            Assert.True(conv.eventX.WaitOne(0));
            PdfReader reader = new PdfReader(pdf);
            Assert.Equal(2, reader.NumberOfPages);
            reader.Close();
        }

        [Fact]
        public void ConverterServices_UnknownExtension_FailsWithoutOutput()
        {
            string src = Temp(".xyz");
            string pdf = Temp(".pdf");
            File.WriteAllText(src, "text");

            Assert.Equal(-1, new Converter.ConverterServices().convert(src, pdf));
            Assert.False(File.Exists(pdf));
        }

        [Fact]
        public void PdfReader_CountsTheSignaturesInTheFile()
        {
            string plain = Temp(".pdf");
            string signed = Temp(".pdf");
            Document d = new Document();
            PdfWriter.GetInstance(d, new FileStream(plain, FileMode.Create));
            d.Open();
            d.Add(new Paragraph("Tender"));
            d.Close();

            RsaKeyPairGenerator gen = new RsaKeyPairGenerator();
            gen.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
            AsymmetricCipherKeyPair keys = gen.GenerateKeyPair();
            X509V3CertificateGenerator cg = new X509V3CertificateGenerator();
            cg.SetSerialNumber(BigInteger.ValueOf(7));
            cg.SetIssuerDN(new X509Name("CN=Test Unit"));
            cg.SetSubjectDN(new X509Name("CN=Test Unit, SERIALNUMBER=1234AB"));
            cg.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            cg.SetNotAfter(DateTime.UtcNow.AddDays(1));
            cg.SetPublicKey(keys.Public);
            X509Certificate cert = cg.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private));
            using (FileStream fs = new FileStream(signed, FileMode.Create))
            {
                PdfStamper st = PdfStamper.CreateSignature(new PdfReader(plain), fs, '\0');
                st.SignatureAppearance.SetCrypto(keys.Private, new X509Certificate[] { cert }, null, PdfSignatureAppearance.SelfSigned);
                st.SignatureAppearance.SetVisibleSignature(new Rectangle(100, 100, 200, 150), 1, "Seal1");
                st.Close();
            }

            AxPDFReader viewer = new AxPDFReader();
            viewer.WebOpenLocalFile(plain);
            Assert.Equal(0, viewer.SignatureCount());
            viewer.WebOpenLocalFile(signed);
            Assert.Equal(1, viewer.SignatureCount());
            Assert.Contains("<SignatureKeySN>1234AB</SignatureKeySN>", viewer.SignatureItem(-1));
        }
    }
}
