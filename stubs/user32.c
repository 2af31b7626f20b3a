/* Stand-in for the one user32.dll function EasyUCS imports, which Mono cannot find on Linux.
   Built with cc into libuser32.so beside EasyUCS.dll. The stand-in Inventor has no main window
   to raise, so it reports success. */
int SetForegroundWindow(int hwnd)
{
    (void)hwnd;
    return 1;
}
