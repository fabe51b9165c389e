NativeWrapper wrapper = new NativeWrapper();
wrapper.steamId = args[0];
wrapper.playerName = args[1];
wrapper.Start();
for (int second = 0; second < 65; second++)
{
    wrapper.Frame(1);
}
wrapper.OnDestroy();
