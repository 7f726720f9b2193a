using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using renrolix;
using FenneLor.DataBase;
using FenneLor.DataBase.Models;

namespace FenneLor
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    class HomeActivity : AppBarActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.homeLayout);

            var oList = new DB<ObjectList>().Read(new ObjectList(), this);
            List<string> names = new List<string>();
            foreach (ObjectOne obj in oList.List)
                names.Add(obj.Name);

            ListView objectsList = FindViewById<ListView>(Resource.Id.objectsList);
            objectsList.ItemClick += (sender, e) =>
            {
                StartActivity(new Intent(this, typeof(DevJournalActivity)).PutExtra("objNum", e.Position.ToString()));
            };
            objectsList.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, names);
        }
    }
}
