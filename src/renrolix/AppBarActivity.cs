using Android.App;
using Android.OS;
using Android.Support.V7.App;

namespace renrolix
{
    public class AppBarActivity : AppCompatActivity
    {
        protected override void OnResume()
        {
            base.OnResume();
            JALNOVEXApplication.ActivityStateChanged(true);
        }

        protected override void OnPause()
        {
            base.OnPause();
            JALNOVEXApplication.ActivityStateChanged(false);
        }
    }
}
