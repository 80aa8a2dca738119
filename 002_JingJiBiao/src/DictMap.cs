/*
 * Turns numeric codes for required-material options into readable text, rewriting the code held in
 * a form value in place. The caller passes a field key and the value, and each of the five
 * recognised keys selects its own code table. Most tables treat the code as a sum of bit flags, so
 * a combined code lists the label of each set bit, joined by commas in ascending bit order; 0
 * means no material is needed. A key or code not in a table leaves the value untouched.
 */
using System;
namespace JingJiBiao
{
    public class DictMap
    {
        /// <summary>
        /// v is taken by ref so the assignment to v.str lands on the caller's variable. key must
        /// not be null, because key.Equals is called on it; a null v.str matches no case and is
        /// left as it is. The checks are separate ifs, not else-ifs, but the five keys differ, so
        /// at most one table applies to a call.
        /// </summary>
        public static void GetDictMapValue(string key, ref JingJiBiaoForm.Value v)
        {
            // Two-flag table: 1 is the pension-insurance proof, 2 the title certificate, and 3
            // both, in that order.
            if (key.Equals("jgTBRKCL"))
            {
                // Matching is on exact strings, so inputs such as "03" or " 3" fall through
                // unchanged.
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
                    case "3":
                        v.str = "养老保险证明,职称证（执业证或上岗证书）";
                        break;
                }
            }
            // Same two-flag layout: 1 the constructor certificate, 2 the project-manager safety
            // assessment certificate, 3 both.
            if (key.Equals("jlZXKCL"))
            {
                switch(v.str)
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
                }
            }
             // Five-flag table covering codes 0 to 31: 1 pension proof, 2 ID card, 4 title
             // certificate, 8 education certificate, 16 other material.
             if (key.Equals("jlTBRKCL"))
             {
                 switch(v.str)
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
                        v.str="养老保险证明,身份证";
                        break;
                    case "4":
                        v.str="职称证书";
                        break;
                    case "5":
                        v.str="养老保险证明,职称证书";
                        break;
                    case "6":
                        v.str = "身份证,职称证书";
                        break;
                    case "7":
                        v.str="养老保险证明,身份证,职称证书";
                        break;
                    case "8":
                        v.str = "学历证书";
                        break;
                    case "9":
                        v.str="养老保险证明,学历证书";
                        break;
                    case "10":
                        v.str="身份证,学历证书";
                        break;
                    case "11":
                        v.str="养老保险证明,身份证,学历证书";
                        break;
                    case "12":
                        v.str="职称证书,学历证书";
                        break;
                    // Worked trace: 13 is 1 + 4 + 8, so the text lists pension proof, title
                    // certificate and education certificate, in that order.
                    case "13":
                        v.str="养老保险证明,职称证书,学历证书";
                        break;
                    case "14":
                        v.str="身份证,职称证书,学历证书";
                        break;
                    case "15":
                        v.str = "养老保险证明,身份证,职称证书,学历证书";
                        break;
                    // From 16 on, the other-material flag is set, so each label is the label of
                    // the code minus 16 with 其他材料 appended.
                    case "16":
                        v.str="其他材料";
                        break;
                    case "17":
                        v.str="养老保险证明,其他材料";
                        break;
                    case "18":
                        v.str = "身份证,其他材料";
                        break;
                    case "19":
                        v.str="养老保险证明,身份证,其他材料";
                        break;
                    case "20":
                        v.str = "职称证书,其他材料";
                        break;
                    case "21":
                        v.str="养老保险证明,职称证书,其他材料";
                        break;
                    case "22":
                        v.str="身份证,职称证书,其他材料";
                        break;
                    case "23":
                        v.str="养老保险证明,身份证,职称证书,其他材料";
                        break;
                    case "24":
                        v.str="学历证书,其他材料";
                        break;
                    case "25":
                        v.str="养老保险证明,学历证书,其他材料";
                        break;
                    case "26":
                        v.str="身份证,学历证书,其他材料";
                        break;
                    case "27":
                        v.str="养老保险证明,身份证,学历证书,其他材料";
                        break;
                    case "28":
                        v.str="职称证书,学历证书,其他材料";
                        break;
                    case "29":
                        v.str="养老保险证明,职称证书,学历证书,其他材料";
                        break;
                    case "30":
                        v.str="身份证,职称证书,学历证书,其他材料";
                        break;
                    // 31 sets all five flags and lists every item.
                    case "31":
                        v.str="养老保险证明,身份证,职称证书,学历证书,其他材料";
                        break;
                 }
             }
             // Four-flag table, codes 0 to 15: 1 business licence, 2 qualification certificate, 4
             // safety production licence, 8 credit handbook.
             if (key.Equals("zzZXKCL"))
             {
                switch(v.str)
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
                    // 11 is 1 + 2 + 8, giving business licence, qualification certificate and
                    // credit handbook.
                    case "11":
                        v.str = "营业执照,资质证书,信用手册";
                        break;
                    case "12":
                        v.str = "安全生产许可证,信用手册";
                        break;
                    case "13":
                        v.str = "营业执照,安全生产许可证,信用手册";
                        break;
                    case "14":
                        v.str = "资质证书,安全生产许可证,信用手册";
                        break;
                    case "15":
                        v.str = "营业执照,资质证书,安全生产许可证,信用手册";
                        break;
                 }
             }
             // Three-flag table, codes 0 to 7: 1 bid-award notice (or trading proof), 2 contract
             // agreement, 4 acceptance certificate; for example 5 is 1 + 4 and gives the notice
             // followed by the acceptance certificate.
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
                        // Codes above 7 have no case here, so they stay as digits.
                        v.str = "中标通知书（或进场交易证明书）,合同协议书,工程接收证书（工程竣工验收证书）";
                        break;
                }
             }
        }
    }
}
