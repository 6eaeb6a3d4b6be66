// Stand-in for the device's Java side (AndroidJavaObject, AndroidJavaClass): each call is recorded
// in Host.javaCalls for the host to read; nothing else happens.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Host.javaCalls.Add(new Host.JavaCall { className = className, method = methodName, args = args });
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }
    }

    public class AndroidJavaClass
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Host.javaCalls.Add(new Host.JavaCall { className = className, method = methodName, args = args });
        }
    }
}
