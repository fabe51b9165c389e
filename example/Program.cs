NativeWrapper wrapper = new NativeWrapper { steamId = args[0], playerName = args[1] };
wrapper.Start();
for (int second = 0; second < 65; second++)
{
    wrapper.Frame(1);
}
wrapper.OnDestroy();
System.Threading.Thread.Sleep(3000);
