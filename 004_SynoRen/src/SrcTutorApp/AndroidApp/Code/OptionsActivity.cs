/*
 * Declares an options activity whose OnCreate only calls the base implementation and sets no
 * layout, so it opens as an empty window.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace SrcTutorApp.AndroidApp.Code
{
    [Activity
       (Label = "OptionsActivity")]
    public class OptionsActivity : Activity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
