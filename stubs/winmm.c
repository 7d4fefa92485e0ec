/* Stand-in for Windows' Winmm.dll, the sound device (none here), built as libWinmm.so beside the
   .exe, where Mono finds it for [DllImport("Winmm.dll")]. PlaySound plays nothing: it prints one
   line a call to standard error, telling what it was asked to play. */
#include <stdio.h>
#include <stdint.h>

#define SND_LOOP 0x0008

int PlaySound(const unsigned char *pszSound, uint32_t hMod, uint32_t fdwSound) {
	if (pszSound == NULL) {
		fprintf(stderr, "PlaySound: stop\n");
		return 1;
	}
	/* With SND_MEMORY the sound is a WAV file in memory: bytes 4-7 of its RIFF header give the
	   size of what follows them, little-endian. */
	uint32_t size = pszSound[4] | pszSound[5] << 8 | pszSound[6] << 16 | (uint32_t)pszSound[7] << 24;
	fprintf(stderr, "PlaySound: %u-byte RIFF, %s\n", size, (fdwSound & SND_LOOP) ? "loop" : "once");
	return 1;
}
