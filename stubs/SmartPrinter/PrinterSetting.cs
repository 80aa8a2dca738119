// Stand-in for the virtual PDF printer's settings object (PRINTERSETTINGSLib.PrinterSetting): it only
// keeps the printer name that the caller sets.
namespace PRINTERSETTINGSLib
{
    public interface PrinterSetting
    {
        string PrinterName { get; set; }
    }

    public class PrinterSettingClass : PrinterSetting
    {
        public string PrinterName { get; set; }
    }
}
