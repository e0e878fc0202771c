/*
 * Maps ribbon control id strings to numbers taken from RibbonIds, for the PPT, Word and Excel
 * ribbons. One instance is built during static initialization. Its constructor calls Init, which
 * passes each pair through SetDicData into a single static dictionary. After that, getValueByKey
 * only reads from it. Several control ids may share one number, but each key is stored once and
 * its first registration wins; a lookup that misses or throws yields 0u.
 */
using System;
using System.Collections.Generic;
namespace SybeNix.Addin.Ribbon
{
    /// <summary>
    /// Instances hold no state of their own, since every entry lives in the static dictionary. The
    /// private constructor is called only by the INSTANCE initializer, so Init runs once.
    /// </summary>
    class RibbonMap
    {
        #region singeton
        /// <summary>
        /// Static field initializers run in textual order, so this dictionary exists before
        /// INSTANCE's constructor fills it. If INSTANCE were moved above this line, Init would meet
        /// null, the constructor would swallow the NullReferenceException, and the dictionary would
        /// then be created empty.
        /// </summary>
        static Dictionary<string, uint> myDictionary = new Dictionary<string, uint>();
        RibbonMap() 
        {
            // Any exception from Init is swallowed. A failure partway keeps the entries added so
            // far and leaves every later key unregistered, so those keys read as 0u.
            try 
            {
                Init();
            }
            catch (Exception) 
            {
               
            }
        }

        /// <summary>
        /// The first value stored for a key is kept; a repeat is neither added nor overwritten,
        /// only written to trace output with its key. Values may repeat freely. A null key makes
        /// ContainsKey throw ArgumentNullException, which ends Init at that point through the
        /// constructor's catch.
        /// </summary>
        void SetDicData(string key, uint value)
        {
            if (!myDictionary.ContainsKey(key))
            {
                myDictionary.Add(key, value);
            }
            else 
            {
                System.Diagnostics.Trace.WriteLine("错误---:"+key);
            }
        }

        void Init()
        {
            #region PPT
            // Each cast turns a RibbonIds member into the uint that getValueByKey later returns
            // for this control id.
            SetDicData("adxRibbonButton_75a4024ccde24a6db38e8388aa5838e9", (uint)RibbonIds.Ribbon_PPT_HotWord1);
            SetDicData("adxRibbonButton_ced19570d43f400ba06ad1b61c6b25cb", (uint)RibbonIds.Ribbon_PPT_HotWord2);
            SetDicData("adxRibbonButton_d7517225707e43058d84951b69778268", (uint)RibbonIds.Ribbon_PPT_HotWord3);
            SetDicData("adxRibbonButton_1d1da2c154324e76b7f5617d67d7e127", (uint)RibbonIds.Ribbon_PPT_HotWord4);

            SetDicData("adxRibbonButton_114f0f2c689a4beaabc57e3009a972b0", (uint)RibbonIds.Ribbon_PPT_HotWord01);
            SetDicData("adxRibbonButton_24d843c4d1e74856ad29d8dc226e31ff", (uint)RibbonIds.Ribbon_PPT_HotWord02);
            SetDicData("adxRibbonButton_2bf3edc34fa544bf927a853a508d3aeb", (uint)RibbonIds.Ribbon_PPT_HotWord03);

            SetDicData("RibbonEdit_PPt_Search", (uint)RibbonIds.Ribbon_PPT_EditSearch);
            SetDicData("RibbonBtn_PPt_Search", (uint)RibbonIds.Ribbon_PPT_BtnSearch);
            
            // Two control ids share Ribbon_More7, which is allowed because only keys must be
            // unique. Ribbon2_Insert_More1 is registered first here, so Ribbon_More7 is the value
            // it keeps.
            SetDicData("Ribbon2_More1", (uint)(RibbonIds.Ribbon_More7));
            SetDicData("Ribbon2_Insert_More1", (uint)(RibbonIds.Ribbon_More7));
            
            // Both side-panel buttons resolve to Ribbon_PPT_OpenSide, and so do the Word and Excel
            // OpenSide buttons registered below.
            SetDicData("adxRibbonButton_ppt_OpenSide", (uint)RibbonIds.Ribbon_PPT_OpenSide);
            SetDicData("adxRibbonButton_Insert_OpenSide", (uint)RibbonIds.Ribbon_PPT_OpenSide);

            SetDicData("ribbonb_MoreTool1", (uint)RibbonIds.Ribbon_PPT_MoreTools1);
            SetDicData("ribbonb_MoreTool2", (uint)RibbonIds.Ribbon_PPT_MoreTools2);
            SetDicData("ribbonb_MoreTool3", (uint)RibbonIds.Ribbon_PPT_MoreTools3);
            SetDicData("ribbonb_MoreTool4", (uint)RibbonIds.Ribbon_PPT_MoreTools4);
            SetDicData("ribbonb_MoreTool5", (uint)RibbonIds.Ribbon_PPT_MoreTools5);
            SetDicData("ribbonb_MoreTool6", (uint)RibbonIds.Ribbon_PPT_MoreTools6);


            SetDicData("Menu_RBtn_PPT_MoreLiner1", (uint)RibbonIds.Ribbon_PPT_MoreLink1);
            SetDicData("Menu_RBtn_PPT_MoreLiner2", (uint)RibbonIds.Ribbon_PPT_MoreLink2);
            SetDicData("Menu_RBtn_PPT_MoreLiner3", (uint)RibbonIds.Ribbon_PPT_MoreLink3);
            SetDicData("Menu_RBtn_PPT_MoreLiner4", (uint)RibbonIds.Ribbon_PPT_MoreLink4);
            SetDicData("Menu_RBtn_PPT_MoreLiner5", (uint)RibbonIds.Ribbon_PPT_MoreLink5);

            SetDicData("Start_Menu_RBtn_MoreLiner1", (uint)RibbonIds.Ribbon_PPT_Start_MoreLink1);
            SetDicData("Start_Menu_RBtn_MoreLiner2", (uint)RibbonIds.Ribbon_PPT_Start_MoreLink2);
            SetDicData("Start_Menu_RBtn_MoreLiner3", (uint)RibbonIds.Ribbon_PPT_Start_MoreLink3);
            SetDicData("Start_Menu_RBtn_MoreLiner4", (uint)RibbonIds.Ribbon_PPT_Start_MoreLink4);
            SetDicData("Start_Menu_RBtn_MoreLiner5", (uint)RibbonIds.Ribbon_PPT_Start_MoreLink5);

            // These keys lack the PPT segment of the Menu_RBtn_PPT_MoreLiner keys, so both sets
            // coexist; a lookup must match the exact, case-sensitive string.
            SetDicData("Menu_RBtn_MoreLiner1", (uint)RibbonIds.Ribbon_PPT_Cumtos_MoreLink1);
            SetDicData("Menu_RBtn_MoreLiner2", (uint)RibbonIds.Ribbon_PPT_Cumtos_MoreLink2);
            SetDicData("Menu_RBtn_MoreLiner3", (uint)RibbonIds.Ribbon_PPT_Cumtos_MoreLink3);
            SetDicData("Menu_RBtn_MoreLiner4", (uint)RibbonIds.Ribbon_PPT_Cumtos_MoreLink4);
            SetDicData("Menu_RBtn_MoreLiner5", (uint)RibbonIds.Ribbon_PPT_Cumtos_MoreLink5);
            #endregion

            #region Word
            /*热词*/
            SetDicData("adxRibbonButton_74b30558764448579b1e88d54fda75bc", (uint)RibbonIds.Ribbon_Word_HotWord1);
            SetDicData("adxRibbonButton_bcc236600c064130b58be06d2d7e1b30", (uint)RibbonIds.Ribbon_Word_HotWord2);
            SetDicData("adxRibbonButton_ec51bd495de04b32a303ed331dc74096", (uint)RibbonIds.Ribbon_Word_HotWord3);
            SetDicData("adxRibbonButton_c91ed2133ddf419e91b835929947d9fe", (uint)RibbonIds.Ribbon_Word_HotWord4);

            SetDicData("adxRibbonButton_b32daa9bf1f74eb9b3058ae56fccca17", (uint)RibbonIds.Ribbon_Word_HotWord01);
            SetDicData("adxRibbonButton_7f2a275bf06642f9a41daa98c92c9f22", (uint)RibbonIds.Ribbon_Word_HotWord02);
            SetDicData("adxRibbonButton_78e30be8156d44b2a6de34421cb6d0c4", (uint)RibbonIds.Ribbon_Word_HotWord03);
            /*搜索*/
            SetDicData("RibbonEdit_Search_Word", (uint)RibbonIds.Ribbon_Word_EditSearch);
            SetDicData("RibbonBtn_Word_Search", (uint)RibbonIds.Ribbon_Word_BtnSearch);
            /*展开侧边栏*/
            SetDicData("Ribbon2_Word_More11", (uint)(RibbonIds.Ribbon_Word_More17));
            // This key already exists from the PPT region, so this call only writes a trace line
            // and the key keeps Ribbon_More7, not Ribbon_Word_More17.
            SetDicData("Ribbon2_Insert_More1", (uint)(RibbonIds.Ribbon_Word_More17));
            SetDicData("adxRibbonButton_word_OpenSide", (uint)RibbonIds.Ribbon_PPT_OpenSide);

            /*更多工具*/
            SetDicData("ribbonb_Word_MoreTool1", (uint)RibbonIds.Ribbon_Word_MoreTools1);
            SetDicData("ribbonb_Word_MoreTool2", (uint)RibbonIds.Ribbon_Word_MoreTools2);
            SetDicData("ribbonb_Word_MoreTool3", (uint)RibbonIds.Ribbon_Word_MoreTools3);
            SetDicData("ribbonb_Word_MoreTool4", (uint)RibbonIds.Ribbon_Word_MoreTools4);
            SetDicData("ribbonb_Word_MoreTool5", (uint)RibbonIds.Ribbon_Word_MoreTools5);
            SetDicData("ribbonb_Word_MoreTool6", (uint)RibbonIds.Ribbon_Word_MoreTools6);

            /*更多链接*/
            SetDicData("Menu_RBtn_Word_MoreLiner1", (uint)RibbonIds.Ribbon_Word_MoreLink1);
            SetDicData("Menu_RBtn_Word_MoreLiner2", (uint)RibbonIds.Ribbon_Word_MoreLink2);
            SetDicData("Menu_RBtn_Word_MoreLiner3", (uint)RibbonIds.Ribbon_Word_MoreLink3);
            SetDicData("Menu_RBtn_Word_MoreLiner4", (uint)RibbonIds.Ribbon_Word_MoreLink4);
            SetDicData("Menu_RBtn_Word_MoreLiner5", (uint)RibbonIds.Ribbon_Word_MoreLink5);
            #endregion


            #region Excel
            /*热词*/
            SetDicData("adxRibbonButton_3ddcf2cbc45247088ee197bb9483661b", (uint)RibbonIds.Ribbon_Excel_HotWord1);
            SetDicData("adxRibbonButton_7a5f5ac5551445bf89e2fd39e257ddcf", (uint)RibbonIds.Ribbon_Excel_HotWord2);
            SetDicData("adxRibbonButton_be4966a7998d4f1fa682ec14977f1f38", (uint)RibbonIds.Ribbon_Excel_HotWord3);
            SetDicData("adxRibbonButton_6da8619b30504b3abd6cff464f7c693d", (uint)RibbonIds.Ribbon_Excel_HotWord4);

            SetDicData("adxRibbonButton_44b142c00545420eb8955a4aff3ed508", (uint)RibbonIds.Ribbon_Excel_HotWord01);
            SetDicData("adxRibbonButton_6e3b8d8bc8d245d08a381ab4c8e43d0a", (uint)RibbonIds.Ribbon_Excel_HotWord02);
            SetDicData("adxRibbonButton_ced7355ec177435ba1ef67e6f6dea584", (uint)RibbonIds.Ribbon_Excel_HotWord03);


            /*搜索*/
            SetDicData("RibbonEdit_Search_Excel", (uint)RibbonIds.Ribbon_Excel_EditSearch);
            SetDicData("RibbonBtn_Search_Excel", (uint)RibbonIds.Ribbon_Excel_BtnSearch);
            /*展开侧边栏*/
            SetDicData("Ribbon2_Excel_More11", (uint)(RibbonIds.Ribbon_Excel_More17));
            // This is the third registration of this key; it is traced and ignored, so lookups
            // still return Ribbon_More7.
            SetDicData("Ribbon2_Insert_More1", (uint)(RibbonIds.Ribbon_Excel_More17));
            SetDicData("adxRibbonButton_excel_OpenSide", (uint)RibbonIds.Ribbon_PPT_OpenSide);

            /*更多工具*/
            SetDicData("ribbonb_Excel_MoreTool1", (uint)RibbonIds.Ribbon_Excel_MoreTools1);
            SetDicData("ribbonb_Excel_MoreTool2", (uint)RibbonIds.Ribbon_Excel_MoreTools2);
            SetDicData("ribbonb_Excel_MoreTool3", (uint)RibbonIds.Ribbon_Excel_MoreTools3);
            SetDicData("ribbonb_Excel_MoreTool4", (uint)RibbonIds.Ribbon_Excel_MoreTools4);
            SetDicData("ribbonb_Excel_MoreTool5", (uint)RibbonIds.Ribbon_Excel_MoreTools5);
            SetDicData("ribbonb_Excel_MoreTool6", (uint)RibbonIds.Ribbon_Excel_MoreTools6);

            /*更多链接*/
            SetDicData("Menu_RBtn_Excel_MoreLiner1", (uint)RibbonIds.Ribbon_Excel_MoreLink1);
            SetDicData("Menu_RBtn_Excel_MoreLiner2", (uint)RibbonIds.Ribbon_Excel_MoreLink2);
            SetDicData("Menu_RBtn_Excel_MoreLiner3", (uint)RibbonIds.Ribbon_Excel_MoreLink3);
            SetDicData("Menu_RBtn_Excel_MoreLiner4", (uint)RibbonIds.Ribbon_Excel_MoreLink4);
            SetDicData("Menu_RBtn_Excel_MoreLiner5", (uint)RibbonIds.Ribbon_Excel_MoreLink5);

            #endregion
        }
        /// <summary>
        /// Created during static initialization after myDictionary, so the map is complete before
        /// any caller can reach getInstance. The runtime runs this type initializer once per app
        /// domain.
        /// </summary>
        static RibbonMap INSTANCE = new RibbonMap();
        /// <summary>
        /// Returns the same object on every call. Because all data is static, the instance used has
        /// no effect on lookups.
        /// </summary>
        internal static RibbonMap getInstance()
        {
           return INSTANCE; 
        } 
        #endregion

        #region Function
        /// <summary>
        /// Returns the number registered for strKeyId, or 0u when the key is absent. A null key
        /// makes ContainsKey throw, and the catch turns that into 0u as well, so callers cannot
        /// tell a missing or null key from a stored 0. Keys compare case-sensitively:
        /// "RibbonBtn_PPt_Search" yields Ribbon_PPT_BtnSearch as uint, while "RibbonBtn_PPT_Search"
        /// yields 0u.
        /// </summary>
        internal uint getValueByKey(string strKeyId)
        {
            try
            {
                // This check keeps the indexer below from throwing KeyNotFoundException for an
                // unknown key.
                if (myDictionary.ContainsKey(strKeyId))
                {
                    return myDictionary[strKeyId];
                }
            }
            catch (Exception) 
            {
               
            }
            // Reached for a missing key and after any exception caught above.
            return 0u;
        } 
        #endregion
    }
}
