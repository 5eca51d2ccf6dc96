/*
 * Stand-in for the part of Windows' kernel32 that Common.WinApi.EventObject imports: named events
 * shared between processes. Mono loads it as libkernel32.so in place of kernel32.dll (see
 * Common.dll.config). A named event lives in POSIX shared memory holding a process-shared mutex,
 * condition and flag, so every handle of one name, in any process, shares one state; the memory is
 * unlinked when the last handle closes. An event without a name is private to its handle.
 */
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <time.h>
#include <unistd.h>

#define WAIT_OBJECT_0 0
#define WAIT_TIMEOUT 258
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu

typedef struct
{
    pthread_mutex_t mutex;
    pthread_cond_t cond;
    int signaled;
    int manualReset;
    int handles;
    int ready;
} shared_event;

typedef struct
{
    shared_event *ev;
    char name[256];
} event_handle;

static void init_event(shared_event *ev, int manualReset, int initialState)
{
    pthread_mutexattr_t ma;
    pthread_condattr_t ca;

    pthread_mutexattr_init(&ma);
    pthread_mutexattr_setpshared(&ma, PTHREAD_PROCESS_SHARED);
    pthread_mutex_init(&ev->mutex, &ma);
    pthread_mutexattr_destroy(&ma);

    pthread_condattr_init(&ca);
    pthread_condattr_setpshared(&ca, PTHREAD_PROCESS_SHARED);
    pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
    pthread_cond_init(&ev->cond, &ca);
    pthread_condattr_destroy(&ca);

    ev->signaled = initialState ? 1 : 0;
    ev->manualReset = manualReset ? 1 : 0;
    ev->handles = 1;
    __atomic_store_n(&ev->ready, 1, __ATOMIC_RELEASE);
}

/* Opens the event of this name, or creates it with initialState when it does not exist yet. */
static shared_event *open_named(const char *name, int manualReset, int initialState)
{
    for (;;)
    {
        int created = 1;
        int fd = shm_open(name, O_RDWR | O_CREAT | O_EXCL, 0600);
        if (fd < 0 && errno == EEXIST)
        {
            created = 0;
            fd = shm_open(name, O_RDWR, 0600);
            if (fd < 0 && errno == ENOENT)
            {
                continue; /* unlinked meanwhile: create it anew */
            }
        }
        if (fd < 0)
        {
            return NULL;
        }
        if (created && ftruncate(fd, sizeof(shared_event)) != 0)
        {
            close(fd);
            shm_unlink(name);
            return NULL;
        }
        /* An opener may come before the creator has sized the memory. */
        while (!created && lseek(fd, 0, SEEK_END) < (off_t)sizeof(shared_event))
        {
            usleep(1000);
        }
        shared_event *ev = mmap(NULL, sizeof(shared_event), PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
        close(fd);
        if (ev == MAP_FAILED)
        {
            return NULL;
        }
        if (created)
        {
            init_event(ev, manualReset, initialState);
            return ev;
        }
        while (!__atomic_load_n(&ev->ready, __ATOMIC_ACQUIRE))
        {
            usleep(1000);
        }
        pthread_mutex_lock(&ev->mutex);
        if (ev->handles > 0)
        {
            ev->handles++;
            pthread_mutex_unlock(&ev->mutex);
            return ev;
        }
        /* The last handle closed while this one opened: start over. */
        pthread_mutex_unlock(&ev->mutex);
        munmap(ev, sizeof(shared_event));
    }
}

void *CreateEventA(int attributes, int manualReset, int initialState, const char *name)
{
    (void)attributes;
    event_handle *h = calloc(1, sizeof(event_handle));
    if (h == NULL)
    {
        return NULL;
    }

    if (name == NULL || name[0] == '\0')
    {
        h->ev = mmap(NULL, sizeof(shared_event), PROT_READ | PROT_WRITE, MAP_SHARED | MAP_ANONYMOUS, -1, 0);
        if (h->ev == MAP_FAILED)
        {
            free(h);
            return NULL;
        }
        init_event(h->ev, manualReset, initialState);
        return h;
    }

    /* A shared-memory name is one path component: slashes and backslashes become '_'. */
    snprintf(h->name, sizeof(h->name), "/kernel32-event-%s", name);
    for (char *p = h->name + 1; *p; p++)
    {
        if (*p == '/' || *p == '\\')
        {
            *p = '_';
        }
    }

    h->ev = open_named(h->name, manualReset, initialState);
    if (h->ev == NULL)
    {
        free(h);
        return NULL;
    }
    return h;
}

int CloseHandle(void *handle)
{
    event_handle *h = handle;
    if (h == NULL)
    {
        return 0;
    }

    pthread_mutex_lock(&h->ev->mutex);
    int last = --h->ev->handles == 0;
    if (last && h->name[0] != '\0')
    {
        shm_unlink(h->name);
    }
    pthread_mutex_unlock(&h->ev->mutex);

    munmap(h->ev, sizeof(shared_event));
    free(h);
    return 1;
}

int SetEvent(void *handle)
{
    event_handle *h = handle;
    if (h == NULL)
    {
        return 0;
    }
    pthread_mutex_lock(&h->ev->mutex);
    h->ev->signaled = 1;
    pthread_cond_broadcast(&h->ev->cond);
    pthread_mutex_unlock(&h->ev->mutex);
    return 1;
}

int ResetEvent(void *handle)
{
    event_handle *h = handle;
    if (h == NULL)
    {
        return 0;
    }
    pthread_mutex_lock(&h->ev->mutex);
    h->ev->signaled = 0;
    pthread_mutex_unlock(&h->ev->mutex);
    return 1;
}

unsigned int WaitForSingleObject(void *handle, unsigned int milliseconds)
{
    event_handle *h = handle;
    if (h == NULL)
    {
        return WAIT_FAILED;
    }

    struct timespec deadline;
    clock_gettime(CLOCK_MONOTONIC, &deadline);
    deadline.tv_sec += milliseconds / 1000;
    deadline.tv_nsec += (long)(milliseconds % 1000) * 1000000L;
    if (deadline.tv_nsec >= 1000000000L)
    {
        deadline.tv_sec++;
        deadline.tv_nsec -= 1000000000L;
    }

    unsigned int result = WAIT_OBJECT_0;
    pthread_mutex_lock(&h->ev->mutex);
    while (!h->ev->signaled)
    {
        if (milliseconds == INFINITE)
        {
            pthread_cond_wait(&h->ev->cond, &h->ev->mutex);
        }
        else if (pthread_cond_timedwait(&h->ev->cond, &h->ev->mutex, &deadline) == ETIMEDOUT)
        {
            break;
        }
    }
    if (!h->ev->signaled)
    {
        result = WAIT_TIMEOUT;
    }
    else if (!h->ev->manualReset)
    {
        /* The wait that takes an auto-reset event clears it. */
        h->ev->signaled = 0;
    }
    pthread_mutex_unlock(&h->ev->mutex);
    return result;
}
