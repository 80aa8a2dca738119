/*
 * Converts a numeric material code stored in a JingJiBiaoForm.Value into readable Chinese text
 * naming the filing materials it stands for, with a separate code table for each field key.
 * GetDictMapValue is the single static entry point and writes the text back into v.str through the
 * ref parameter. In every table the code is a sum of bit values: 0 means not needed, and any other
 * code lists, joined by commas, the item for each set bit, lowest bit first. A key or code that
 * matches no table entry leaves v.str as it was.
 */
using JingJiBiao;
using System;

namespace JingJiBiao
{
    /// <summary>
    /// Holds no state, so calls are independent and may come in any order.
    /// </summary>
    class DictMap
    {
        /// <summary>
        /// 备案材料字典映射
        /// </summary>
        public static void GetDictMapValue(string key, ref JingJiBiaoForm.Value v)
        {

            // The keys are compared with ordinal, case-sensitive Equals, so a key differing only
            // in case matches nothing, and a null key throws before any table is tried. Because a
            // key can equal only one literal, at most one block below rewrites v.str even though
            // the blocks are separate ifs rather than else-ifs.
            if (key.Equals("jgTBRKCL"))
            {
                // A null v.str matches no case and falls to default, so it stays null.
                switch (v.str)
                {
                    case "0":
                        v.str = "不需要";
                        break;
                    case "1":
                        v.str = "养老保险证明";
                        break;
                    case "2":
                        v.str = "职称证（执业证或上岗证书）";
                        break;
                    // Code 3 is bit 1 plus bit 2, so both item names appear, in bit order.
                    case "3":
                        v.str = "养老保险证明,职称证（执业证或上岗证书）";
                        break;
                    // Codes outside 0 to 3, such as "4", are left untouched rather than cleared,
                    // so the caller sees the raw number.
                    default:

                        break;
                }
            }

            // Same two-bit layout as the table above, with bit 1 for the builder certificate and
            // bit 2 for the project manager safety assessment certificate.
            if (key.Equals("jlZXKCL"))
            {
                switch (v.str)
                {
                    case "0":
                        v.str = "不需要";
                        break;
                    case "1":
                        v.str = "建造师证书";
                        break;
                    case "2":
                        v.str = "项目经理安全生产考核证";
                        break;
                    case "3":
                        v.str = "建造师证书,项目经理安全生产考核证";
                        break;
                    default:

                        break;
                }
            }





            // Five-bit table, where 1 is pension insurance proof, 2 is ID card, 4 is title
            // certificate, 8 is education certificate and 16 is other materials, giving codes 0 to
            // 31.
            if (key.Equals("jlTBRKCL"))
            {
                switch (v.str)
                {
                    case "0":
                        v.str = "不需要";
                        break;
                    case "1":
                        v.str = "养老保险证明";
                        break;
                    case "2":
                        v.str = "身份证";
                        break;
                    case "3":
                        v.str = "养老保险证明,身份证";
                        break;
                    case "4":
                        v.str = "职称证书";
                        break;
                    case "5":
                        v.str = "养老保险证明,职称证书";
                        break;
                    // For example, 6 is 2 plus 4, so the text is ID card followed by title
                    // certificate.
                    case "6":
                        v.str = "身份证,职称证书";
                        break;
                    case "7":
                        v.str = "养老保险证明,身份证,职称证书";
                        break;
                    case "8":
                        v.str = "学历证书";
                        break;
                    case "9":
                        v.str = "养老保险证明,学历证书";
                        break;
                    case "10":
                        v.str = "身份证,学历证书";
                        break;
                    case "11":
                        v.str = "养老保险证明,身份证,学历证书";
                        break;
                    case "12":
                        v.str = "职称证书,学历证书";
                        break;
                    case "13":
                        v.str = "养老保险证明,职称证书,学历证书";
                        break;
                    case "14":
                        v.str = "身份证,职称证书,学历证书";
                        break;
                    case "15":
                        v.str = "养老保险证明,身份证,职称证书,学历证书";
                        break;
                    // Code 16 starts the half of the table with the other materials bit set, and
                    // each later entry repeats codes 0 to 15 with that item appended.
                    case "16":
                        v.str = "其他材料";
                        break;
                    case "17":
                        v.str = "养老保险证明,其他材料";
                        break;
                    case "18":
                        v.str = "身份证,其他材料";
                        break;
                    case "19":
                        v.str = "养老保险证明,身份证,其他材料";
                        break;
                    case "20":
                        v.str = "职称证书,其他材料";
                        break;
                    case "21":
                        v.str = "养老保险证明,职称证书,其他材料";
                        break;
                    case "22":
                        v.str = "身份证,职称证书,其他材料";
                        break;
                    case "23":
                        v.str = "养老保险证明,身份证,职称证书,其他材料";
                        break;
                    case "24":
                        v.str = "学历证书,其他材料";
                        break;
                    case "25":
                        v.str = "养老保险证明,学历证书,其他材料";
                        break;
                    case "26":
                        v.str = "身份证,学历证书,其他材料";
                        break;
                    case "27":
                        v.str = "养老保险证明,身份证,学历证书,其他材料";
                        break;
                    case "28":
                        v.str = "职称证书,学历证书,其他材料";
                        break;
                    case "29":
                        v.str = "养老保险证明,职称证书,学历证书,其他材料";
                        break;
                    case "30":
                        v.str = "身份证,职称证书,学历证书,其他材料";
                        break;
                    // 31 sets all five bits and is the largest code handled here, so "32" or
                    // higher falls to default unchanged.
                    case "31":
                        v.str = "养老保险证明,身份证,职称证书,学历证书,其他材料";
                        break;
                    default:

                        break;
                }
            }

            // Four-bit table, where 1 is business licence, 2 is qualification certificate, 4 is
            // safety production licence and 8 is credit handbook.
            if (key.Equals("zzZXKCL"))
            {
                switch (v.str)
                {
                    case "0":
                        v.str = "不需要";
                        break;
                    case "1":
                        v.str = "营业执照";
                        break;
                    case "2":
                        v.str = "资质证书";
                        break;
                    case "3":
                        v.str = "营业执照,资质证书";
                        break;
                    case "4":
                        v.str = "安全生产许可证";
                        break;
                    case "5":
                        v.str = "营业执照,安全生产许可证";
                        break;
                    case "6":
                        v.str = "资质证书,安全生产许可证";
                        break;
                    case "7":
                        v.str = "营业执照,资质证书,安全生产许可证";
                        break;
                    case "8":
                        v.str = "信用手册";
                        break;
                    case "9":
                        v.str = "营业执照,信用手册";
                        break;
                    case "10":
                        v.str = "资质证书,信用手册";
                        break;
                    case "11":
                        v.str = "营业执照,资质证书,信用手册";
                        break;
                    case "12":
                        v.str = "安全生产许可证,信用手册";
                        break;
                    // For example, 13 is 1 plus 4 plus 8, giving business licence, safety
                    // production licence and credit handbook.
                    case "13":
                        v.str = "营业执照,安全生产许可证,信用手册";
                        break;
                    case "14":
                        v.str = "资质证书,安全生产许可证,信用手册";
                        break;
                    case "15":
                        v.str = "营业执照,资质证书,安全生产许可证,信用手册";
                        break;
                    default:

                        break;
                }
            }


            // Three-bit table, where 1 is the award notice or trading certificate, 2 is the
            // contract agreement and 4 is the completion acceptance certificate, giving codes 0 to
            // 7.
            if (key.Equals("jnZXKCL"))
            {
                switch (v.str)
                {
                    case "0":
                        v.str = "不需要";
                        break;
                    case "1":
                        v.str = "中标通知书（或进场交易证明书）";
                        break;
                    case "2":
                        v.str = "合同协议书";
                        break;
                    case "3":
                        v.str = "中标通知书（或进场交易证明书）,合同协议书";
                        break;
                    case "4":
                        v.str = "工程接收证书（工程竣工验收证书）";
                        break;
                    case "5":
                        v.str = "中标通知书（或进场交易证明书）,工程接收证书（工程竣工验收证书）";
                        break;
                    case "6":
                        v.str = "合同协议书,工程接收证书（工程竣工验收证书）";
                        break;
                    case "7":
                        v.str = "中标通知书（或进场交易证明书）,合同协议书,工程接收证书（工程竣工验收证书）";
                        break;
                    // A code such as "8" is outside the three bits and leaves v.str unchanged.
                    default:

                        break;
                }
            }

        }
    }
}
