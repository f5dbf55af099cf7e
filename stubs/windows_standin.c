/*
 * Stand-in for the Windows parts that this tool calls and that do not exist off Windows:
 * HtmlHelpA of HTML Help (hhctrl.ocx) and IsWindow of user32.dll. It is not HTML Help: its
 * "help window" is a child process that writes which file, topic and window type it shows and
 * closes when a line or end of input arrives on standard input. The build copies it next to the
 * program as libhhctrl.ocx.so and libuser32.dll.so; on Windows the real DLLs are used.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

void *HtmlHelpA(void *caller, const char *file, unsigned int command, uintptr_t data)
{
    char path[4096];
    char line[4300];
    char c;
    const char *windowType = strchr(file, '>');
    size_t length = windowType ? (size_t)(windowType - file) : strlen(file);
    pid_t window;

    if (length >= sizeof path)
        return 0;
    memcpy(path, file, length);
    path[length] = '\0';
    if (access(path, F_OK) != 0)
        return 0;

    window = fork();
    if (window != 0)
        return window < 0 ? 0 : (void *)(intptr_t)window;

    length = snprintf(line, sizeof line, "Help window %d: %s topic %lu window %s\n",
                      (int)getpid(), path, (unsigned long)data, windowType ? windowType + 1 : "");
    write(STDOUT_FILENO, line, length < sizeof line ? length : sizeof line - 1);
    while (read(STDIN_FILENO, &c, 1) == 1 && c != '\n')
        ;
    _exit(0);
}

int IsWindow(void *window)
{
    int status;
    return waitpid((pid_t)(intptr_t)window, &status, WNOHANG) == 0;
}
