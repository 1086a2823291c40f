/* Stand-in for the manager program, built from this file as ScanServerManager.exe and as
   MivolixScanUtilityMgr.exe. With an argument (the installer gives "-i") it appends a line with its
   name, that argument and its working folder to "manager" in the stand-ins' state folder
   (SOLRIFEN_STATE, else "solrifen" in the temp folder) and exits; with none it runs until killed,
   as an open manager does. */
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    char state[PATH_MAX], cwd[PATH_MAX];
    const char *dir = getenv("SOLRIFEN_STATE"), *tmp = getenv("TMPDIR"), *name = strrchr(argv[0], '/');
    FILE *f;

    if (argc < 2)
        for (;;)
            pause();
    if (dir)
        snprintf(state, sizeof state, "%s", dir);
    else
        snprintf(state, sizeof state, "%s/solrifen", tmp ? tmp : "/tmp");
    mkdir(state, 0777);
    strncat(state, "/manager", sizeof state - strlen(state) - 1);
    if (!getcwd(cwd, sizeof cwd) || !(f = fopen(state, "a")))
        return 1;
    fprintf(f, "%s %s %s\n", name ? name + 1 : argv[0], argv[1], cwd);
    return fclose(f) != 0;
}
