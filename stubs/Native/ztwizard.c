/* Stand-in for ZTWizard.dll, the floating "assistant" window. Plain: it shows no window; it keeps
 * the state the program sets (text, theme folder, position, transparency, pressed button) and
 * gives it back. No button is ever pressed, so GetPressBtn stays at the last value set (-1 at
 * first) and GetPressMessage returns "". */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

static int opened, posX, posY, transparent, pressBtn = -1;

void OpenAssistant(const char *lpImageDir, const char *lpInfo, int iX, int iY)
{
    opened = 1;
    posX = iX;
    posY = iY;
}

void CloseAssistant(void)
{
    opened = 0;
}

void ChangedTheme(const char *lpImageDir)
{
}

void ChangedInfo(const uint16_t *lpInfo)
{
}

int GetPressBtn(void)
{
    return pressBtn;
}

int SetPressBtn(int iPressBtn)
{
    int old = pressBtn;
    pressBtn = iPressBtn;
    return old;
}

/* The caller's marshaller frees the returned string, so it is a fresh malloc'd UTF-16 "". */
uint16_t *GetPressMessage(void)
{
    return calloc(1, sizeof(uint16_t));
}

void SetDlgPosition(int iX, int iY)
{
    posX = iX;
    posY = iY;
}

void SetBakTransparent(int iTransparent)
{
    transparent = iTransparent;
}

int GetBakTransparent(void)
{
    return transparent;
}
