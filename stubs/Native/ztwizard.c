/* Stand-in for ZTWizard.dll, the floating "assistant" window (小助手). The window is the managed
 * form ZTWizard.Assistant (ZTWizard.cs, in NativeStubs.dll beside this library); the calls that
 * concern it are handed on to that form through Mono's embedding API, on the caller's thread (the
 * program calls from its UI thread). The pressed button and the transparency are kept here: the
 * form's 下一步 sets the pressed value to 2 and 关闭 to 0 through SetPressBtn, and it reads the
 * transparency through GetBakTransparent. GetPressMessage returns "" (no button gives a message). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>

static int transparent, pressBtn = -1;
static MonoClass *assistant;

/* Runs the static method name(args) of ZTWizard.Assistant. */
static void Call(const char *name, int count, void **args)
{
    if (!assistant)
    {
        Dl_info self;
        char path[4096];
        dladdr((void *)Call, &self);
        snprintf(path, sizeof path - 16, "%s", self.dli_fname);
        strcpy(strrchr(path, '/') + 1, "NativeStubs.dll");
        MonoAssembly *assembly = mono_domain_assembly_open(mono_domain_get(), path);
        assistant = mono_class_from_name(mono_assembly_get_image(assembly), "ZTWizard", "Assistant");
    }
    mono_runtime_invoke(mono_class_get_method_from_name(assistant, name, count), NULL, args, NULL);
}

void OpenAssistant(const char *lpImageDir, const char *lpInfo, int iX, int iY)
{
    void *args[] = { mono_string_new(mono_domain_get(), lpImageDir), mono_string_new(mono_domain_get(), lpInfo), &iX, &iY };
    Call("OpenAssistant", 4, args);
}

void CloseAssistant(void)
{
    Call("CloseAssistant", 0, NULL);
}

void ChangedTheme(const char *lpImageDir)
{
    void *args[] = { mono_string_new(mono_domain_get(), lpImageDir) };
    Call("ChangedTheme", 1, args);
}

void ChangedInfo(const uint16_t *lpInfo)
{
    int len = 0;
    while (lpInfo[len])
    {
        len++;
    }
    void *args[] = { mono_string_new_utf16(mono_domain_get(), lpInfo, len) };
    Call("ChangedInfo", 1, args);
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
    void *args[] = { &iX, &iY };
    Call("SetDlgPosition", 2, args);
}

void SetBakTransparent(int iTransparent)
{
    transparent = iTransparent;
    Call("Repaint", 0, NULL);
}

int GetBakTransparent(void)
{
    return transparent;
}
