/* Stand-in for the FRS vendor's native client FRSClient.dll and the FRS server behind it, which
 * can't be had here; built with gcc as libFRSClient.so next to FrsPlugin.dll. It exports the
 * functions FrsApi imports and does their work locally, with the face finding and matching of
 * stubs/FaceImage:
 * - frsCoderS finds one face, frsCheckFace moves its eyes to the dark spots near them and rates the
 *   face's contrast from 0 to 100;
 * - frsDataMake makes a template of the eyes' crop, and the searches score their correlation;
 * - each database name is a folder of templates, one file a key, under the folder that the
 *   setting FRS_DATABASE_PATH names (FRS_DATABASE in the working folder when it is not set).
 * The server name, password and port go to no server here. */
#include <dirent.h>
#include <math.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include "../FaceImage/face_image.h"

#define FRS_ERR_NONE 0
#define FRS_ERR_FALSE 1
#define MODE_IDENTIFY 58381585u
#define MODE_VERIFY 31677728u
#define IMG_RAW 3
#define MAX_DB_SIZE 10000
#define MAX_CLIENTS 64
#define MAX_TEMPLATES 4096
#define CELLS CROP_CELLS

typedef struct { point left, right; uint32_t id; } face_loc;
typedef struct { int32_t count; face_loc faces[10]; } faces_loc;
typedef struct { uint8_t major, minor, client_major, client_minor; uint32_t max_db_size; } frs_version;
typedef struct { uint32_t width, height; uint8_t pixels[]; } raw_image;
typedef struct { uint32_t size, mask; const raw_image *data; uint32_t data_size, data_type; point eyes[2]; } ibhabito;
typedef struct { int32_t key; float score; } pair;

static int used[MAX_CLIENTS];
static char *stores[MAX_CLIENTS];
static float *templates[MAX_TEMPLATES];

static int client(int handle)
{
    return handle > 0 && handle <= MAX_CLIENTS && used[handle - 1];
}

static const char *store(int handle)
{
    return client(handle) ? stores[handle - 1] : NULL;
}

static const float *template_of(uint32_t hdata)
{
    return hdata > 0 && hdata <= MAX_TEMPLATES ? templates[hdata - 1] : NULL;
}

int frsCreate(const char *server, const char *password, int port, uint8_t mode)
{
    for (int i = 0; i < MAX_CLIENTS; i++) {
        if (!used[i]) {
            used[i] = 1;
            return i + 1;
        }
    }
    return 0;
}

int frsDestroy(int handle)
{
    if (!client(handle))
        return FRS_ERR_FALSE;
    free(stores[handle - 1]);
    stores[handle - 1] = NULL;
    used[handle - 1] = 0;
    return FRS_ERR_NONE;
}

int frsGetVersion(int handle, frs_version *version)
{
    if (!client(handle))
        return FRS_ERR_FALSE;
    version->major = 1;
    version->minor = 0;
    version->client_major = 1;
    version->client_minor = 0;
    version->max_db_size = MAX_DB_SIZE;
    return FRS_ERR_NONE;
}

int frsConnectBase(int handle, const char *name)
{
    const char *root = getenv("FRS_DATABASE_PATH");
    if (!client(handle) || name == NULL || *name == 0 || strchr(name, '/') != NULL)
        return FRS_ERR_FALSE;
    if (root == NULL || *root == 0)
        root = "FRS_DATABASE";
    char *path = malloc(strlen(root) + strlen(name) + 2);
    sprintf(path, "%s/%s", root, name);
    mkdir(root, 0755);
    mkdir(path, 0755);
    struct stat status;
    if (stat(path, &status) != 0 || !S_ISDIR(status.st_mode)) {
        free(path);
        return FRS_ERR_FALSE;
    }
    free(stores[handle - 1]);
    stores[handle - 1] = path;
    return FRS_ERR_NONE;
}

static grey_image grey(const raw_image *raw)
{
    return (grey_image){ raw->pixels, raw->width, raw->height, raw->width };
}

int frsCoderS(const raw_image *raw, faces_loc *faces)
{
    grey_image image = grey(raw);
    face_box face;
    faces->count = find_face(&image, &face);
    if (faces->count > 0) {
        estimate_eyes(&face, &faces->faces[0].left, &faces->faces[0].right);
        faces->faces[0].id = 1;
    }
    return FRS_ERR_NONE;
}

int frsCheckFace(const raw_image *raw, point *left, point *right, uint32_t *threshold)
{
    grey_image image = grey(raw);
    float distance = hypotf(right->x - left->x, right->y - left->y);
    if (distance < 4 || !find_eyes(&image, left, right))
        return FRS_ERR_FALSE;
    distance = hypotf(right->x - left->x, right->y - left->y);
    float center_x = (left->x + right->x) / 2, center_y = (left->y + right->y) / 2;
    double mean, spread = deviation(&image, center_x - distance, center_y - distance, center_x + distance, center_y + distance, &mean);
    *threshold = spread * 1.5 > 100 ? 100 : (uint32_t)(spread * 1.5);
    return FRS_ERR_NONE;
}

int frsFreeCoderRes(void)
{
    return FRS_ERR_NONE;
}

int frsDataMake(int handle, uint32_t *hdata, const ibhabito *habito)
{
    if (!client(handle) || habito->size != sizeof(ibhabito) || habito->data_type != IMG_RAW)
        return FRS_ERR_FALSE;
    grey_image image = grey(habito->data);
    float *cells = malloc(CELLS * sizeof(float));
    int made = eye_crop(&image, habito->eyes[0], habito->eyes[1], cells);
    for (int i = 0; i < MAX_TEMPLATES && made; i++) {
        if (templates[i] == NULL) {
            templates[i] = cells;
            *hdata = i + 1;
            return FRS_ERR_NONE;
        }
    }
    free(cells);
    return FRS_ERR_FALSE;
}

int frsDataGetInfo(int handle, uint32_t hdata, void *buffer, uint32_t *size, uint32_t kind)
{
    const float *cells = template_of(hdata);
    if (!client(handle) || cells == NULL || (buffer != NULL && *size < CELLS * sizeof(float)))
        return FRS_ERR_FALSE;
    if (buffer != NULL)
        memcpy(buffer, cells, CELLS * sizeof(float));
    *size = CELLS * sizeof(float);
    return FRS_ERR_NONE;
}

int frsDataDestoy(int handle, uint32_t hdata)
{
    if (!client(handle) || template_of(hdata) == NULL)
        return FRS_ERR_FALSE;
    free(templates[hdata - 1]);
    templates[hdata - 1] = NULL;
    return FRS_ERR_NONE;
}

static char *record(int handle, uint32_t key)
{
    static __thread char path[4096];
    snprintf(path, sizeof(path), "%s/%u.tpl", store(handle), key);
    return path;
}

int frsIsExists(int handle, uint32_t key)
{
    struct stat status;
    return store(handle) != NULL && stat(record(handle, key), &status) == 0 ? FRS_ERR_NONE : FRS_ERR_FALSE;
}

int frsDelete(int handle, uint32_t key)
{
    return store(handle) != NULL && remove(record(handle, key)) == 0 ? FRS_ERR_NONE : FRS_ERR_FALSE;
}

/* Calls back for every record of the store, with its key and template; returns their number. */
static int each_record(int handle, void (*found)(uint32_t key, const float *cells, void *state), void *state)
{
    DIR *folder = store(handle) != NULL ? opendir(store(handle)) : NULL;
    struct dirent *entry;
    float cells[CELLS];
    uint32_t key;
    char end;
    int count = 0;
    while (folder != NULL && (entry = readdir(folder)) != NULL) {
        if (sscanf(entry->d_name, "%u.tp%c", &key, &end) != 2 || end != 'l')
            continue;
        count++;
        FILE *file = found != NULL ? fopen(record(handle, key), "rb") : NULL;
        if (file != NULL && fread(cells, sizeof(float), CELLS, file) == CELLS)
            found(key, cells, state);
        if (file != NULL)
            fclose(file);
    }
    if (folder != NULL)
        closedir(folder);
    return count;
}

int frsCounter(int handle)
{
    return each_record(handle, NULL, NULL);
}

int frsInsert(int handle, uint32_t key, uint32_t hdata)
{
    const float *cells = template_of(hdata);
    if (store(handle) == NULL || cells == NULL || (frsIsExists(handle, key) != FRS_ERR_NONE && frsCounter(handle) >= MAX_DB_SIZE))
        return FRS_ERR_FALSE;
    FILE *file = fopen(record(handle, key), "wb");
    if (file == NULL)
        return FRS_ERR_FALSE;
    int written = fwrite(cells, sizeof(float), CELLS, file) == CELLS;
    return fclose(file) == 0 && written ? FRS_ERR_NONE : FRS_ERR_FALSE;
}

typedef struct { const float *probe; pair *pairs; int count, capacity; } search_state;

static void compare_record(uint32_t key, const float *cells, void *state)
{
    search_state *search = state;
    if (search->count == search->capacity) {
        search->capacity = search->capacity * 2 + 16;
        search->pairs = realloc(search->pairs, search->capacity * sizeof(pair));
    }
    search->pairs[search->count++] = (pair){ (int32_t)key, correlate(search->probe, cells) };
}

static int by_score(const void *first, const void *second)
{
    float a = ((const pair *)first)->score, b = ((const pair *)second)->score;
    return a < b ? 1 : a > b ? -1 : 0;
}

/* Identify lists the store's records best first, as many as the list holds; verify scores the
 * two templates into the list's first entry. */
int frsSearch(int handle, pair *list, uint32_t *size, uint32_t mode, uint32_t first, uint32_t second, uint32_t and_mask, uint32_t or_mask)
{
    const float *probe = template_of(first);
    if (store(handle) == NULL || probe == NULL || *size == 0)
        return FRS_ERR_FALSE;
    if (mode == MODE_VERIFY) {
        if (template_of(second) == NULL)
            return FRS_ERR_FALSE;
        list[0] = (pair){ (int32_t)second, correlate(probe, template_of(second)) };
        *size = 1;
        return FRS_ERR_NONE;
    }
    if (mode != MODE_IDENTIFY)
        return FRS_ERR_FALSE;
    search_state search = { probe, NULL, 0, 0 };
    each_record(handle, compare_record, &search);
    qsort(search.pairs, search.count, sizeof(pair), by_score);
    if ((uint32_t)search.count < *size)
        *size = search.count;
    if (*size > 0)
        memcpy(list, search.pairs, *size * sizeof(pair));
    free(search.pairs);
    return FRS_ERR_NONE;
}
