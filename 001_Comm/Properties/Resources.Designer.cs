namespace Comm.Properties
{
    /// <summary>
    /// 강력한 형식의 리소스 클래스: Resources.resx 의 이미지를 이름으로 읽는다.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        /// 이 클래스에서 사용하는 캐시된 ResourceManager 인스턴스를 반환합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comm.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 이 강력한 형식의 리소스 클래스를 사용하여 모든 리소스 조회에 대해 현재 스레드의 CurrentUICulture 속성을 재정의합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// X버튼 이미지 : DOWN
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_close_down
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_close_down", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// X버튼 이미지 : HOVER
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_close_hover
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_close_hover", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// X버튼 이미지 : LEAVE
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_close_leave
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_close_leave", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// X버튼 이미지 : UP
        /// </summary>
        internal static global::System.Drawing.Bitmap btn_close_up
        {
            get
            {
                object obj = ResourceManager.GetObject("btn_close_up", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        /// 검색중 이미지
        /// </summary>
        internal static global::System.Drawing.Bitmap Spinner
        {
            get
            {
                object obj = ResourceManager.GetObject("Spinner", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
