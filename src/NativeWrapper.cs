/*
 * Unity component that runs a native protection library for the player. Start initializes the
 * library, reads a hardware id into a 64-character buffer and starts two endless coroutines. Every
 * 10 seconds the heartbeat passes steamId and playerName to the library and reports active=true to
 * serverUrl. Every 60 seconds the scan routine asks the library to scan assemblies. OnDestroy
 * stops both routines, shuts the library down and reports active=false, but only after Start has
 * finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.InteropServices;

public partial class NativeWrapper : MonoBehaviour
{
    private const float SCAN_INTERVAL = 60f; 
    private const float HEARTBEAT_INTERVAL = 10f; 
    
    private string _antiCheatId;
    /// <summary>
    /// Set only at the end of Start, so OnDestroy skips teardown if Start never ran or threw
    /// partway.
    /// </summary>
    private bool _isInitialized = false;
    private Coroutine _scanCoroutine;
    private Coroutine _heartbeatCoroutine;
    public string steamId;
    public string playerName;
    public string serverUrl = "http://localhost:8080/";

    [DllImport("NativeProtect.dll")]
    private static extern void InitializeAntiCheat();

    [DllImport("NativeProtect.dll")]
    private static extern void ScanAssemblies();

    [DllImport("NativeProtect.dll")]
    private static extern void ShutdownAntiCheat();

    [DllImport("NativeProtect.dll", CharSet = CharSet.Ansi)]
    private static extern void SetSteamID(string steamID);

    [DllImport("NativeProtect.dll", CharSet = CharSet.Ansi)]
    private static extern void SetPlayerName(string playerName);

    [DllImport("NativeProtect.dll", CharSet = CharSet.Ansi)]
    private static extern void GetHWID(System.Text.StringBuilder buffer, int bufferSize);

    public void Start()
    {
        InitializeAntiCheat();
        System.Text.StringBuilder hwid = new(64);
        // Passing Capacity tells the native side the buffer holds 64 characters.
        GetHWID(hwid, hwid.Capacity);
        _antiCheatId = hwid.ToString();
        _heartbeatCoroutine = StartCoroutine(HeartbeatRoutine());
        _scanCoroutine = StartCoroutine(ScanRoutine());
        _isInitialized = true;
    }

    public void OnDestroy()
    {
        if (!_isInitialized)
        {
            return;
        }
        StopCoroutine(_heartbeatCoroutine);
        StopCoroutine(_scanCoroutine);
        ShutdownAntiCheat();
        SendAntiCheatStatusToServer(false);
    }

    private void SetPlayerInfo()
    {
        // Runs on every heartbeat, so later changes to these public fields reach the library.
        SetSteamID(steamId);
        SetPlayerName(playerName);
    }

    /// <summary>
    /// Being async void, callers cannot await it, so any failure is caught and logged here.
    /// </summary>
    private async void SendAntiCheatStatusToServer(bool active)
    {
        try
        {
            await new System.Net.Http.HttpClient().GetStringAsync(serverUrl + "?id=" + _antiCheatId + "&steamId=" + steamId + "&active=" + active);
        }
        catch (Exception ex)
        {
            Debug.LogError("Error sending status: " + ex.Message);
        }
    }

    private IEnumerator HeartbeatRoutine()
    {
        WaitForSeconds wait = new WaitForSeconds(HEARTBEAT_INTERVAL);
        while (true)
        {
            // Waiting before the work means the first heartbeat comes 10 seconds after Start; one
            // wait object is reused.
            yield return wait;
            try
            {
                SetPlayerInfo();
                SendAntiCheatStatusToServer(true);
            }
            catch (Exception ex)
            {
                Debug.LogError("Error during heartbeat: " + ex.Message);
            }
        }
    }

    private IEnumerator ScanRoutine()
    {
        WaitForSeconds wait = new WaitForSeconds(SCAN_INTERVAL);
        while (true)
        {
            // The first scan runs 60 seconds after Start, not immediately.
            yield return wait;
            try
            {
                ScanAssemblies();
            }
            catch (Exception ex)
            {
                Debug.LogError("z Error during assembly scan: " + ex.Message);
            }
        }
    }
}
