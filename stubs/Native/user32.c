/* Stand-in for user32.dll SendMessageA. Mono's window handles are not Win32 windows, so a message
 * cannot reach the control; the only message the program sends is EM_GETLINECOUNT (186), and the
 * answer is one line (an empty edit control has one line). Every other message returns 0. */
#include <stdint.h>

#define EM_GETLINECOUNT 186

int SendMessageA(void *hwnd, int wMsg, intptr_t wParam, const char *lParam)
{
    return wMsg == EM_GETLINECOUNT ? 1 : 0;
}
