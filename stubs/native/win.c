/* Stand-in for the Windows Mobile shell's notifications and power notices (win.dll) and for
 * CoreDll.dll's FindWindow, neither on this machine. Each notification is printed to standard
 * output, with the command number that answers it (a line of the file Notification in the program
 * folder) where it has one; the screen is a small one; FindWindow finds no window. */
#include <stdio.h>

static void notify(const char *text, const char *ap, const char *answer)
{
	printf("TelteRex notification: %s%s%s\n", text, ap ? ap : "", answer);
	fflush(stdout);
}

void ShowDisconnectNotif(const char *ap) { notify("Disconnected from ", ap, "; connect automatically? answer 1001"); }
void ShowBadConnectNotif(const char *ap) { notify("Could not connect to ", ap, ""); }
void ShowActivSyncNotif(void) { notify("TelteRex is disabled while ActiveSync is connected", NULL, ""); }
void RemoveActivSyncNotif(void) { notify("ActiveSync notification removed", NULL, ""); }
void SetNotifHandler(void *hwnd) { printf("TelteRex notifications go to window %p\n", hwnd); fflush(stdout); }
void RemoveAllNotifs(void) { }
void ShowAutoFailConnect(void) { notify("No spot gave access to the internet; switch WiFi off?", NULL, " answer 1002"); }
void RemoveAutoFailConnect(void) { }
void SetPowerNotify(void *hwnd) { printf("TelteRex power notices go to window %p\n", hwnd); fflush(stdout); }
void StopPowerNotify(void) { }
int IsLargeScreen(void) { return 0; }
void *FindWindow(const char *className, const char *wndName) { return NULL; }
