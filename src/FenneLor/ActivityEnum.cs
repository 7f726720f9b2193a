namespace FenneLor
{
    enum ActivityEnum
    {
        DevJournalActivity, PayActivity, Info, Exit, Control, Photo, Settings
    }
}
