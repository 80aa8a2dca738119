using System;
using com.gmail.belrarex.DocumentConverter;

namespace Converter
{
    public class ConverterServices
    {
        //input full path of file with extension
        //output file should have an extenison related to type of converion
        //for example: input.doc to output.pdf; input.rtf to output.pdf
        //returns non zero value on failure
        //returns 0 on success
        public short convert
        (string inputFile, //input file, with path, and extension
        string outputFile) //output file, with path and extension
        {
            // Stays -1 when the extension is not recognised or no converter is returned; 0 means
            // success.
            Int16 retVal = -1;
            ContentType ct = ContentType.UNKNOWN;
            retVal = Util.getFileExtension(inputFile, out ct);
            if (retVal == 0)//success
            {
                retVal = -1;
                DocumentConverterFactory factory = new DocumentConverterFactory();
                // Always asks for Doc2Pdf, whatever content type was found, and passes that type
                // on to the converter.
                IConverter conv = factory.getConverter(ConversionType.Doc2Pdf);
                if (conv != null)
                {
                    retVal = conv.convert(inputFile, outputFile, ct);
                }
            }
            return retVal;
        }
    }
}
