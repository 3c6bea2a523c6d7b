/* Stand-in for the Windows Mobile shell's notifications and power notices (win.dll) and for
 * CoreDll.dll's FindWindow, neither on this machine. Each notification is printed to standard
 * output; the screen is a small one; FindWindow finds no window. */
#include <stdio.h>

static void notify(const char *text, const char *ap)
{
	printf("TelteRex notification: %s%s\n", text, ap ? ap : "");
	fflush(stdout);
}

void ShowDisconnectNotif(const char *ap) { notify("Disconnected from ", ap); }
void ShowBadConnectNotif(const char *ap) { notify("Could not connect to ", ap); }
void ShowActivSyncNotif(void) { notify("TelteRex is disabled while ActiveSync is connected", NULL); }
void RemoveActivSyncNotif(void) { notify("ActiveSync notification removed", NULL); }
void SetNotifHandler(void *hwnd) { printf("TelteRex notifications go to window %p\n", hwnd); fflush(stdout); }
void RemoveAllNotifs(void) { }
void ShowAutoFailConnect(void) { notify("No spot gave access to the internet; switch WiFi off?", NULL); }
void RemoveAutoFailConnect(void) { }
void SetPowerNotify(void *hwnd) { printf("TelteRex power notices go to window %p\n", hwnd); fflush(stdout); }
void StopPowerNotify(void) { }
int IsLargeScreen(void) { return 0; }
void *FindWindow(const char *className, const char *wndName) { return NULL; }
