/* Stand-in for NativeProtect.dll */
#include <stdio.h>
#include <unistd.h>
#define SAY(text) fprintf(stderr, "%s %s\n", __func__, text)
void InitializeAntiCheat() { SAY(""); }
void ScanAssemblies() { SAY(""); }
void ShutdownAntiCheat() { SAY(""); }
void SetSteamID(char *steamID) { SAY(steamID); }
void SetPlayerName(char *playerName) { SAY(playerName); }
void GetHWID(char *buffer, int bufferSize) { snprintf(buffer, bufferSize, "%08x", (int)gethostid()); }
