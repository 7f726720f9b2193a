/*
 * Shows the event journal of one stored object and lets the user open a detail dialog for each
 * entry. OnCreate reads the object index from the intent and starts GetDevJournal, which loads the
 * object list and user session from the local DB. It then requests the journal bytes, unpacks them
 * into DeviceEvent entries and fills a list view with one formatted line per entry. After that it
 * fetches the economic organization list, which the item-click dialog uses to name users. A
 * blocking progress spinner covers the whole load, and every exit path returns to HomeActivity
 * with the same index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Java.IO;
using renrolix;
using renrolix.Cloud.NoRefactor;
using FenneLor.Cloud;
using FenneLor.Cloud.NoRefactor;
using FenneLor.DataBase;
using FenneLor.DataBase.Models;
using Newtonsoft.Json;

namespace FenneLor
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    class DevJournalActivity : AppBarActivity
    {
        private ObjectOne                                       thisObj                          ;
        /// <summary>
        /// Assigned only after a successful answer; OnListItemClick indexes its DeviceJournal by
        /// row position.
        /// </summary>
        private DevJournalDesserialize                          thisDevJournal                   ;
        private Android.App.ProgressDialog                      progress                         ;
        private ImageView                                       back                             ;
        private Android.OS.Vibrator                             vibrator                         ;
        /// <summary>
        /// Used as an index into the stored ObjectList, not as a key, and passed back to
        /// HomeActivity unchanged.
        /// </summary>
        private int                                             curObjId                         ;
        /// <summary>
        /// Stays null until the journal rows are built and the second request returns, so an early
        /// click shows no user name.
        /// </summary>
        private List<EconomicOrganization>                      economicOrganizationList = null  ;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.devjournalLayout);
            back = FindViewById<ImageView>(Resource.Id.back);
            // Convert.ToInt32 turns a missing extra into 0 and throws FormatException on
            // non-numeric text.
            curObjId = Convert.ToInt32(Intent.GetStringExtra("objNum"));
            back.Click += (sender, e) => {
                // ClearTask with NewTask makes HomeActivity the root of a fresh task, so going
                // back from it cannot land on this screen again.
                this.StartActivity(new Intent(this, typeof(HomeActivity)).PutExtra("objNum", curObjId.ToString()).AddFlags(Android.Content.ActivityFlags.ClearTask | Android.Content.ActivityFlags.NewTask));
                this.Finish();
            };

            GetDevJournal();
        }

        /// <summary>
        /// Sends the session and serial number as a serialized request and deserializes the reply;
        /// it returns null when no answer comes.
        /// </summary>
        private async System.Threading.Tasks.Task<List<EconomicOrganization>> GetEconomicOrganizations(int sessionId, Int64 objectSN)
        {
            EconomicOrganizationSerializer economicOrganizationSerializer  = new EconomicOrganizationSerializer();
            List<byte>                         byteMessage                 = economicOrganizationSerializer.Serialize(sessionId, objectSN);
            CommonOperation                  gEOrganization                = new CommonOperation();
            List<byte>                         answer                      = await gEOrganization.RunAsync(byteMessage);

            if (answer != null)
            {                
                return economicOrganizationSerializer.Deserialize(answer.ToArray());
            }

            return null;
        }

        void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            GetTypeEvent gt          = new GetTypeEvent();
            // ArrayAdapter item ids equal row positions, and rows are added in journal order, so
            // row i maps to DeviceJournal[i].
            DeviceEvent selectItem   = thisDevJournal.DeviceJournal[Convert.ToInt32(e.Id)];
            string msg               = String.Empty;

            // Entries with partition 0 show only the time; every other entry also shows its
            // partition and either a user or a zone.
            if (selectItem.Partition == 0)
            {
                msg = "Время: " + selectItem.Data;
            }
            else
            {
                msg = "Время: " + selectItem.Data + "\n" + "Раздел: " + selectItem.Partition.ToString() + "\n";

                // For codes 11 to 14 the Zone field holds a user number. For example, Code 12 with
                // Zone 3 matches the organization whose UserNumber converts to 3. If no
                // organization matches, no user line is added.
                if (selectItem.Code >= 11 && selectItem.Code <= 14)
                {                    
                    if (economicOrganizationList != null && economicOrganizationList.Count > 0)
                    {
                        var          notFormatted = "Пользователь:"; 
                        var          economicItem = economicOrganizationList.FirstOrDefault(o => Convert.ToUInt16(o.UserNumber) == selectItem.Zone);

                        if (economicItem != null)
                        {
                            msg = msg + notFormatted + " " + economicItem.Surname + " " + economicItem.Name + " " + economicItem.Midname;
                        }
                    }
                }
                else
                {
                    msg = msg + "Зона: " + selectItem.Zone.ToString();
                }
            }

            /* HINT: Dialoig alert */

            var alert = new Android.App.AlertDialog.Builder(this);
            // The title is resolved from the event code together with its qualifier, the same text
            // shown in the list row.
            alert.SetTitle(gt.GetText(selectItem.Code, selectItem.Qualif));
            alert.SetCancelable(false);
            alert.SetMessage(msg);
            alert.SetPositiveButton("Закрыть", (senderAlert, args) =>
            {
                alert.Dispose();
            });
            alert.Create();
            alert.Show();
        }

        /// <summary>
        /// Declared async void, so exceptions from the DB reads, parsing or requests propagate to
        /// the UI thread instead of to a caller. The spinner is shown before any synchronous DB
        /// reads.
        /// </summary>
        private async void GetDevJournal()
        {
            CultureInfo        cultureinfo       = new CultureInfo("ru-RU");
            CreatePD();
            GetDevJournalOperation getDevJournal = new GetDevJournalOperation();
            /* HINT: Get Data */

            var               oList              = new ObjectList();
            DB<ObjectList>    oLDB               = new DB<ObjectList>();
            oList                                = oLDB.Read(oList, this);
            // An index outside the stored list throws here, before any request is sent.
            thisObj                              = oList.List[curObjId];

            /* HINT: Get user data */

            UserData user            = new UserData();
            DB<UserData> userDB = new DB<UserData>();

            user = userDB.Read(user, this);

            int session = user.Session;
            Int64 serialnumber = Convert.ToInt64(thisObj.ObjectSN);
            List<byte> answer = await getDevJournal.RunAsync(session, serialnumber);

            if (answer != null)
            {                
                thisDevJournal = new DevJournalDesserialize(answer);
                thisDevJournal.UnPack();
                ListView listDevJournal = FindViewById<ListView>(Resource.Id.devJournalList);
                List<string> tmpList    = new List<string>();

                // An empty journal produces a single placeholder row with no click handler
                // attached, so that row never opens a dialog.
                if (thisDevJournal.DeviceJournal.Count == 0)
                {
                    tmpList.Add("Нет записей");
                }
                else
                {
                    listDevJournal.ItemClick += OnListItemClick;

                    foreach (DeviceEvent j in thisDevJournal.DeviceJournal)
                    {
                        GetTypeEvent gt  = new GetTypeEvent(); 
                        string       tmp = "";

                        var splitspace    = j.Data.Split(' ');
                        var splitdate     = splitspace[0].Split('.');            
                        var splittime     = splitspace[1].Split(':');
                        // The ru-RU culture makes DateTime.Parse read the text as day.month.year.
                        var eventTime     = DateTime.Parse(j.Data, cultureinfo);

                        // Each part is zero-padded to two digits, so a day of 5 becomes "05" and a
                        // day of 12 stays "12".
                        string day        = eventTime.Day    > 9  ? eventTime.Day.ToString()    : "0" + eventTime.Day.ToString();
                        string month      = eventTime.Month  > 9  ? eventTime.Month.ToString()  : "0" + eventTime.Month.ToString();
                        // Dropping the first two characters keeps only the last two digits of a
                        // four-digit year.
                        string year       = eventTime.Year.ToString().Remove(0,2);
                        string hour       = eventTime.Hour   > 9  ? eventTime.Hour.ToString()   : "0" + eventTime.Hour.ToString();
                        string minute     = eventTime.Minute > 9  ? eventTime.Minute.ToString() : "0" + eventTime.Minute.ToString();
                        string second     = eventTime.Second > 9  ? eventTime.Second.ToString() : "0" + eventTime.Second.ToString();

                        // For day 5, month 3, hour 7, minute 4 and second 9, this builds "05.03.yy
                        // 07:04:09 ", where yy is the two-digit year, followed by the event text.
                        tmp              = tmp + day  + "." + month + "." + year + " " + hour + ":" + minute + ":" + second + " ";
                        tmp              = tmp + gt.GetText(j.Code, j.Qualif);
                        tmpList.Add                    (tmp); 
                    }

                    // The spinner stays up until this second request finishes, because the
                    // dismissal below runs only after the await.
                    economicOrganizationList = await GetEconomicOrganizations(session, serialnumber);
                }
                
                // The adapter is set in both the empty and non-empty cases.
                listDevJournal.Adapter = new ArrayAdapter(this, Android.Resource.Layout.SimpleListItem1, tmpList);
                
            }
            else
            {                        
                // The spinner is dismissed before the alert so the two dialogs do not overlap; the
                // dismissal after the if/else then runs again on this path.
                progress.Dismiss();
                NoConnectAlert(true);
            }
            progress.SetCancelable(true);
            progress.Dismiss();
        }

        private void CreatePD()
        {
            // The spinner is not cancelable while loading; GetDevJournal makes it cancelable just
            // before the final dismissal.
            progress                 = new Android.App.ProgressDialog(this);
            progress.Indeterminate   = true;
            progress.SetProgressStyle(Android.App.ProgressDialogStyle.Spinner);
            progress.SetMessage("Загрузка записей журнала...");
            progress.SetCancelable(false);
            progress.Show();
        }

        void Vibr()
        {
            // Only looks up the system vibrator service and stores it in the field.
            vibrator = (Vibrator)(GetSystemService(Android.Content.Context.VibratorService));
        }

        /// <summary>
        /// Mirrors the back image handler, so the hardware back key also restarts HomeActivity with
        /// the current index.
        /// </summary>
        public override void OnBackPressed()
        {
            this.StartActivity(new Intent(this, typeof(HomeActivity)).PutExtra("objNum", curObjId.ToString()).AddFlags(Android.Content.ActivityFlags.ClearTask | Android.Content.ActivityFlags.NewTask));
            this.Finish();
        }

        void NoConnectAlert(Boolean isInternetOn)
        {
            var alert      = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle("Внимание");
            alert.SetCancelable(false);
            // True means the server could not be reached and false means there is no internet; in
            // this class it is only called with true.
            string msg     = isInternetOn ? "Не удалось подключиться к серверу" : "Для работы приложения необходимо подключение к интернету";
            alert.SetMessage(msg);
            alert.SetPositiveButton("Закрыть", (senderAlert, args) =>
            {
                alert.Dispose();
                // Closing the alert leaves the screen the same way as the back button, carrying
                // the object index along.
                StartActivity(new Intent(this, typeof(HomeActivity)).PutExtra("objNum", curObjId.ToString()).AddFlags(Android.Content.ActivityFlags.ClearTask | Android.Content.ActivityFlags.NewTask));
                this.Finish();
            });
            alert.Create();
            alert.Show();
        }
    }
}
