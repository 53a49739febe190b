/* Stand-in for the FRS vendor's native client FRSClient.dll and the FRS server behind it, which
 * can't be had here; built with gcc as libFRSClient.so next to FrsPlugin.dll. It exports the
 * functions FrsApi imports and does their work locally:
 * - frsCoderS finds one face as the block that stands out from the image's border, with the eyes
 *   at fixed proportions of it, and frsCheckFace moves each eye to the dark spot near it and rates
 *   the face's contrast from 0 to 100;
 * - a template is a small grey crop laid out on the eyes, zero mean and unit length, and two
 *   templates score their correlation, 0 to 1;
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

#define FRS_ERR_NONE 0
#define FRS_ERR_FALSE 1
#define MODE_IDENTIFY 58381585u
#define MODE_VERIFY 31677728u
#define IMG_RAW 3
#define MAX_DB_SIZE 10000
#define MAX_CLIENTS 64
#define MAX_TEMPLATES 4096
#define SIDE 16
#define CELLS (SIDE * SIDE)

typedef struct { float x, y; } point;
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

static int pixel(const raw_image *raw, float x, float y)
{
    int column = x < 0 ? 0 : x >= raw->width ? (int)raw->width - 1 : (int)x;
    int row = y < 0 ? 0 : y >= raw->height ? (int)raw->height - 1 : (int)y;
    return raw->pixels[(size_t)row * raw->width + column];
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

/* The face is the band of rows and columns where at least a quarter as many pixels as in the
 * fullest one differ from the border's mean, so a thin caption is left out. */
int frsCoderS(const raw_image *raw, faces_loc *faces)
{
    uint32_t width = raw->width, height = raw->height;
    faces->count = 0;
    if (width < 8 || height < 8)
        return FRS_ERR_NONE;
    double background = 0;
    for (uint32_t x = 0; x < width; x++)
        background += pixel(raw, x, 0) + pixel(raw, x, height - 1);
    for (uint32_t y = 0; y < height; y++)
        background += pixel(raw, 0, y) + pixel(raw, width - 1, y);
    background /= 2.0 * (width + height);
    int *rows = calloc(height, sizeof(int)), *columns = calloc(width, sizeof(int));
    int fullest_row = 0, fullest_column = 0;
    for (uint32_t y = 0; y < height; y++) {
        for (uint32_t x = 0; x < width; x++) {
            if (fabs(pixel(raw, x, y) - background) > 20) {
                rows[y]++;
                columns[x]++;
            }
        }
        fullest_row = rows[y] > fullest_row ? rows[y] : fullest_row;
    }
    for (uint32_t x = 0; x < width; x++)
        fullest_column = columns[x] > fullest_column ? columns[x] : fullest_column;
    int top = -1, bottom = 0, left = -1, right = 0;
    for (uint32_t y = 0; y < height; y++) {
        if (rows[y] * 4 >= fullest_row && rows[y] > 0) {
            top = top < 0 ? (int)y : top;
            bottom = y;
        }
    }
    for (uint32_t x = 0; x < width; x++) {
        if (columns[x] * 4 >= fullest_column && columns[x] > 0) {
            left = left < 0 ? (int)x : left;
            right = x;
        }
    }
    free(rows);
    free(columns);
    if (top < 0 || right - left < 8 || bottom - top < 8)
        return FRS_ERR_NONE;
    float face_width = right - left, face_height = bottom - top;
    faces->count = 1;
    faces->faces[0].left = (point){ left + 0.3f * face_width, top + 0.35f * face_height };
    faces->faces[0].right = (point){ left + 0.7f * face_width, top + 0.35f * face_height };
    faces->faces[0].id = 1;
    return FRS_ERR_NONE;
}

/* Moves the eye to the middle of the pixels darker than halfway between the darkest one and the
 * mean of the square around it; fails when nothing there is clearly darker. */
static int find_eye(const raw_image *raw, point *eye, float radius)
{
    int darkest = 255, count = 0;
    double sum = 0, x_sum = 0, y_sum = 0;
    for (float y = eye->y - radius; y <= eye->y + radius; y++) {
        for (float x = eye->x - radius; x <= eye->x + radius; x++) {
            int value = pixel(raw, x, y);
            darkest = value < darkest ? value : darkest;
            sum += value;
            count++;
        }
    }
    double mean = sum / count, limit = (darkest + mean) / 2;
    if (mean - darkest < 30)
        return 0;
    count = 0;
    for (float y = eye->y - radius; y <= eye->y + radius; y++) {
        for (float x = eye->x - radius; x <= eye->x + radius; x++) {
            if (pixel(raw, x, y) <= limit) {
                x_sum += (int)x;
                y_sum += (int)y;
                count++;
            }
        }
    }
    *eye = (point){ x_sum / count + 0.5f, y_sum / count + 0.5f };
    return 1;
}

int frsCheckFace(const raw_image *raw, point *left, point *right, uint32_t *threshold)
{
    float distance = hypotf(right->x - left->x, right->y - left->y);
    if (distance < 4 || !find_eye(raw, left, distance / 3) || !find_eye(raw, right, distance / 3))
        return FRS_ERR_FALSE;
    distance = hypotf(right->x - left->x, right->y - left->y);
    float center_x = (left->x + right->x) / 2, center_y = (left->y + right->y) / 2;
    double sum = 0, squares = 0;
    int count = 0;
    for (float y = center_y - distance; y <= center_y + distance; y++) {
        for (float x = center_x - distance; x <= center_x + distance; x++) {
            int value = pixel(raw, x, y);
            sum += value;
            squares += (double)value * value;
            count++;
        }
    }
    double deviation = sqrt(squares / count - (sum / count) * (sum / count));
    *threshold = deviation * 1.5 > 100 ? 100 : (uint32_t)(deviation * 1.5);
    return FRS_ERR_NONE;
}

int frsFreeCoderRes(void)
{
    return FRS_ERR_NONE;
}

/* The crop spans one eye distance either side of the eyes' middle, from three quarters of it
 * above the eyes to one and three quarters below. */
int frsDataMake(int handle, uint32_t *hdata, const ibhabito *habito)
{
    if (!client(handle) || habito->size != sizeof(ibhabito) || habito->data_type != IMG_RAW)
        return FRS_ERR_FALSE;
    const raw_image *raw = habito->data;
    point left = habito->eyes[0], right = habito->eyes[1];
    float across_x = right.x - left.x, across_y = right.y - left.y;
    float center_x = (left.x + right.x) / 2, center_y = (left.y + right.y) / 2;
    float *cells = malloc(CELLS * sizeof(float));
    double sum = 0, squares = 0;
    for (int row = 0; row < SIDE; row++) {
        for (int column = 0; column < SIDE; column++) {
            float u = -1 + 2.0f * column / (SIDE - 1), v = -0.75f + 2.5f * row / (SIDE - 1);
            cells[row * SIDE + column] = pixel(raw, center_x + across_x * u - across_y * v, center_y + across_y * u + across_x * v);
            sum += cells[row * SIDE + column];
        }
    }
    for (int i = 0; i < CELLS; i++) {
        cells[i] -= sum / CELLS;
        squares += cells[i] * cells[i];
    }
    for (int i = 0; i < MAX_TEMPLATES && squares > 0; i++) {
        if (templates[i] == NULL) {
            for (int j = 0; j < CELLS; j++)
                cells[j] /= sqrt(squares);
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

static float score(const float *first, const float *second)
{
    double correlation = 0;
    for (int i = 0; i < CELLS; i++)
        correlation += first[i] * second[i];
    return correlation > 0 ? (float)(correlation > 1 ? 1 : correlation) : 0;
}

typedef struct { const float *probe; pair *pairs; int count, capacity; } search_state;

static void compare_record(uint32_t key, const float *cells, void *state)
{
    search_state *search = state;
    if (search->count == search->capacity) {
        search->capacity = search->capacity * 2 + 16;
        search->pairs = realloc(search->pairs, search->capacity * sizeof(pair));
    }
    search->pairs[search->count++] = (pair){ (int32_t)key, score(search->probe, cells) };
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
        list[0] = (pair){ (int32_t)second, score(probe, template_of(second)) };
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
    memcpy(list, search.pairs, *size * sizeof(pair));
    free(search.pairs);
    return FRS_ERR_NONE;
}
