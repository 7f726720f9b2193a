using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using renrolix;

namespace FenneLor
{
    [Activity(Label = "@string/app_name", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/AppTheme")]
    class NewFeaturesActivity : AppBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            switch ((StartActivityResult)Intent.GetIntExtra("ActivityToStart", 0))
            {
                case StartActivityResult.MainActivity:
                    StartActivity(new Intent(this, typeof(MainActivity)));
                    break;
                case StartActivityResult.HomeActivity:
                    StartActivity(new Intent(this, typeof(HomeActivity)));
                    break;
            }
            Finish();
        }
    }
}
