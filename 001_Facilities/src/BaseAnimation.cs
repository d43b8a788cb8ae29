/*
 * Base user control for facility animations: derived classes set AniName to tell control signals
 * apart, keep a name map in VarDictionary, and override the empty Run, ControlByString and
 * SetValueByString hooks.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace Facilities
{
    public partial class BaseAnimation : UserControl // 2018.09.12 센서위치,서비스 위치
    {
        //제어신호를 구별하기 위한 컨트롤 고유값
        string aniName = string.Empty;

        public string AniName 
        {
            get { return aniName; }
            protected set { aniName = value; }
        }

        // UI 변수 이름 
        private Dictionary<string, string> varDictionary = new Dictionary<string, string>();
        public Dictionary<string, string> VarDictionary { get { return varDictionary; } }

        public BaseAnimation()
        {
            
        }

        /// <summary>
        /// Does nothing unless a derived class overrides it.
        /// </summary>
        public virtual void Run(bool bRun)
        {

        }

        public virtual void ControlByString(string prop, bool bRun)
        {
           
        }

        public virtual void SetValueByString(string prop, string value)
        {
            
        }


    }
}
