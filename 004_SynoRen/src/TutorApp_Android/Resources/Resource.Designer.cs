#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("SrcTutorApp.AndroidApp.Resource", IsApplication=true)]

namespace SrcTutorApp.AndroidApp
{
	
	
	/// <summary>
	///  AUTOMATICALLY GENERATED: Do not edit
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int Icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int splash = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int splash_centered = 2130837506;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f070002
			public const int btnOk = 2131165186;
			
			// aapt resource value: 0x7f070005
			public const int checkBox1 = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int imageView1 = 2131165190;
			
			// aapt resource value: 0x7f070004
			public const int linearLayout1 = 2131165188;
			
			// aapt resource value: 0x7f070003
			public const int myButton = 2131165187;
			
			// aapt resource value: 0x7f070001
			public const int tvAdresse = 2131165185;
			
			// aapt resource value: 0x7f070000
			public const int tvInfoLabel = 2131165184;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int Infos = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Main = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Options = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int Splash = 2130903043;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}

		public partial class Raw
		{
			
			// aapt resource value: 0x7f040000
			public const int aquaQuake = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int beep1s = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int beep3s = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int beepDouble = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int beepFalsch = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int beepOk = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int beepTripple = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int distressAckEmpfang = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int distressEmpfang = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int distressSendenKurz = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int distressSendenLang = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int rauschen = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int rauschen_ende = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int routine = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int startRauschen = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int urgency = 2130968591;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f050001
			public const int app_name = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int hello = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int str_DummyText = 2131034114;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f060000
			public const int Theme_Splash = 2131099648;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
