/* Stand-in for winmm.dll, the Windows sound device (waveOut), which these machines lack. It covers what
 * the engine's wave-out path (WaveNative, WaveOutBuffer) calls, for one device:
 * waveOutOpen keeps the format and the callback; PrepareHeader/UnprepareHeader mark the header
 * (WHDR_PREPARED); a written buffer "plays" for its duration at the opened format (bytes divided by
 * nAvgBytesPerSec, queued buffers one after another) on a thread of its own, which then sets WHDR_DONE
 * and calls the callback with MM_WOM_DONE and the header. waveOutReset ends every queued buffer at once.
 * No sound is made. Signatures follow the DllImports of DalvaNix/Sound/Wave/WaveNative.cs on 64 bits. */
#include <errno.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NOMEM 7
#define MMSYSERR_INVALPARAM 11
#define WAVERR_BADFORMAT 32
#define WAVERR_STILLPLAYING 33
#define WAVERR_UNPREPARED 34
#define WAVE_MAPPER (-1)
#define WAVE_FORMAT_PCM 1
#define CALLBACK_TYPEMASK 0x70000
#define CALLBACK_FUNCTION 0x30000
#define MM_WOM_DONE 0x3BD
#define WHDR_DONE 0x01
#define WHDR_PREPARED 0x02
#define WHDR_INQUEUE 0x10

#pragma pack(push, 2)
typedef struct
{
    uint16_t wFormatTag, nChannels;
    uint32_t nSamplesPerSec, nAvgBytesPerSec;
    uint16_t nBlockAlign, wBitsPerSample, cbSize;
} WAVEFORMATEX;
#pragma pack(pop)

/* WaveNative.WaveHeader as it lies in memory. */
typedef struct
{
    void *lpData;
    int dwBufferLength, dwBytesRecorded;
    void *dwUser;
    int dwFlags, dwLoops;
    void *lpNext;
    int reserved;
} WAVEHDR;

/* The delegate WaveCallback. */
typedef void (*WaveCallback)(void *handle, int message, int instance, WAVEHDR *header, int reserved);

typedef struct
{
    WAVEFORMATEX format;
    WaveCallback callback;
    int instance;
    pthread_mutex_t lock;
    pthread_cond_t changed;
    struct timespec playedUntil; /* when the last queued buffer ends */
    int queued;                  /* buffers written and not yet done */
    int resets;                  /* waveOutReset calls so far */
} Device;

typedef struct
{
    Device *device;
    WAVEHDR *header;
    struct timespec end;
    int resets;
} Playing;

static void *play(void *arg)
{
    Playing *playing = arg;
    Device *device = playing->device;
    WAVEHDR *header = playing->header;
    pthread_mutex_lock(&device->lock);
    while (device->resets == playing->resets &&
           pthread_cond_timedwait(&device->changed, &device->lock, &playing->end) != ETIMEDOUT)
        ;
    free(playing);
    /* Done before the callback hears of it, so the program may close the device from then on. */
    header->dwFlags = (header->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
    WaveCallback callback = device->callback;
    int instance = device->instance;
    device->queued--;
    pthread_cond_broadcast(&device->changed);
    pthread_mutex_unlock(&device->lock);
    if (callback != NULL)
        callback(device, MM_WOM_DONE, instance, header, 0);
    return NULL;
}

int waveOutGetNumDevs(void) { return 1; }

int waveOutOpen(Device **waveOut, int deviceId, const WAVEFORMATEX *format, WaveCallback callback, int instance,
                int flags)
{
    if (waveOut == NULL || format == NULL)
        return MMSYSERR_INVALPARAM;
    if (deviceId != 0 && deviceId != WAVE_MAPPER)
        return MMSYSERR_BADDEVICEID;
    if (format->wFormatTag != WAVE_FORMAT_PCM || format->nAvgBytesPerSec == 0)
        return WAVERR_BADFORMAT;
    Device *device = calloc(1, sizeof *device);
    if (device == NULL)
        return MMSYSERR_NOMEM;
    device->format = *format;
    device->callback = (flags & CALLBACK_TYPEMASK) == CALLBACK_FUNCTION ? callback : NULL;
    device->instance = instance;
    pthread_mutex_init(&device->lock, NULL);
    pthread_condattr_t attr;
    pthread_condattr_init(&attr);
    pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
    pthread_cond_init(&device->changed, &attr);
    pthread_condattr_destroy(&attr);
    *waveOut = device;
    return MMSYSERR_NOERROR;
}

/* Checks the arguments of the header calls; on success returns with the device locked. */
static int lockHeader(Device *device, WAVEHDR *header, int headerSize)
{
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    if (header == NULL || headerSize < (int)sizeof(WAVEHDR))
        return MMSYSERR_INVALPARAM;
    pthread_mutex_lock(&device->lock);
    return MMSYSERR_NOERROR;
}

int waveOutPrepareHeader(Device *device, WAVEHDR *header, int headerSize)
{
    int result = lockHeader(device, header, headerSize);
    if (result != MMSYSERR_NOERROR)
        return result;
    header->dwFlags |= WHDR_PREPARED;
    pthread_mutex_unlock(&device->lock);
    return MMSYSERR_NOERROR;
}

int waveOutUnprepareHeader(Device *device, WAVEHDR *header, int headerSize)
{
    int result = lockHeader(device, header, headerSize);
    if (result != MMSYSERR_NOERROR)
        return result;
    if (header->dwFlags & WHDR_INQUEUE)
        result = WAVERR_STILLPLAYING;
    else
        header->dwFlags &= ~WHDR_PREPARED;
    pthread_mutex_unlock(&device->lock);
    return result;
}

int waveOutWrite(Device *device, WAVEHDR *header, int headerSize)
{
    int result = lockHeader(device, header, headerSize);
    if (result != MMSYSERR_NOERROR)
        return result;
    Playing *playing = NULL;
    pthread_t thread;
    if (!(header->dwFlags & WHDR_PREPARED))
        result = WAVERR_UNPREPARED;
    else if (header->dwFlags & WHDR_INQUEUE)
        result = WAVERR_STILLPLAYING;
    else if ((playing = malloc(sizeof *playing)) == NULL)
        result = MMSYSERR_NOMEM;
    else
    {
        /* The buffer starts when the ones before it have ended, or now. */
        struct timespec now, end = device->playedUntil;
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (end.tv_sec < now.tv_sec || (end.tv_sec == now.tv_sec && end.tv_nsec < now.tv_nsec))
            end = now;
        long long nanoseconds = end.tv_nsec +
            (long long)(unsigned)header->dwBufferLength * 1000000000LL / device->format.nAvgBytesPerSec;
        end.tv_sec += nanoseconds / 1000000000LL;
        end.tv_nsec = nanoseconds % 1000000000LL;
        *playing = (Playing){device, header, end, device->resets};
        if (pthread_create(&thread, NULL, play, playing) != 0)
        {
            free(playing);
            result = MMSYSERR_NOMEM;
        }
        else
        {
            pthread_detach(thread);
            device->playedUntil = end;
            device->queued++;
            header->dwFlags = (header->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
        }
    }
    pthread_mutex_unlock(&device->lock);
    return result;
}

/* Ends every queued buffer now and returns once each one is marked done. */
int waveOutReset(Device *device)
{
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&device->lock);
    device->resets++;
    pthread_cond_broadcast(&device->changed);
    while (device->queued > 0)
        pthread_cond_wait(&device->changed, &device->lock);
    clock_gettime(CLOCK_MONOTONIC, &device->playedUntil);
    pthread_mutex_unlock(&device->lock);
    return MMSYSERR_NOERROR;
}

int waveOutClose(Device *device)
{
    if (device == NULL)
        return MMSYSERR_INVALHANDLE;
    pthread_mutex_lock(&device->lock);
    int queued = device->queued;
    pthread_mutex_unlock(&device->lock);
    if (queued > 0)
        return WAVERR_STILLPLAYING;
    pthread_cond_destroy(&device->changed);
    pthread_mutex_destroy(&device->lock);
    free(device);
    return MMSYSERR_NOERROR;
}
