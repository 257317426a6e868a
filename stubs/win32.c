/* Stand-in for the Windows calls of Main (kernel32, user32) under Mono, reached through the
 * dllmap in App.config: there is no console window to hide, and the thread's UI language is
 * the one it is given. */

void *GetConsoleWindow(void)
{
    return 0;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    return 0;
}

unsigned short SetThreadUILanguage(unsigned short langId)
{
    return langId;
}
