using Android.Content;

namespace FenneLor.DataBase.Interfaces
{
    interface IDB<T>
    {
        void Write(T obj, Context context);

        T Read(T obj, Context context);
    }
}
