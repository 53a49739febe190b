/* Face finding and matching on 8-bit grey images, shared by the native engine stand-ins:
 * - a face is the block that stands out from the image's border;
 * - its eyes sit at fixed proportions of it until find_eyes moves each to the dark spot near it;
 * - a template is a small grey crop laid out on the eyes, zero mean and unit length, and two
 *   templates score their correlation, 0 to 1. */
#include <math.h>
#include <stdlib.h>
#include "face_image.h"

int grey_pixel(const grey_image *image, float x, float y)
{
    int column = x < 0 ? 0 : x >= image->width ? (int)image->width - 1 : (int)x;
    int row = y < 0 ? 0 : y >= image->height ? (int)image->height - 1 : (int)y;
    return image->pixels[(size_t)row * image->stride + column];
}

/* The face is the band of rows and columns where at least a quarter as many pixels as in the
 * fullest one differ from the border's mean, so a thin caption is left out. */
int find_face(const grey_image *image, face_box *face)
{
    uint32_t width = image->width, height = image->height;
    if (width < 8 || height < 8)
        return 0;
    double background = 0;
    for (uint32_t x = 0; x < width; x++)
        background += grey_pixel(image, x, 0) + grey_pixel(image, x, height - 1);
    for (uint32_t y = 0; y < height; y++)
        background += grey_pixel(image, 0, y) + grey_pixel(image, width - 1, y);
    background /= 2.0 * (width + height);
    int *rows = calloc(height, sizeof(int)), *columns = calloc(width, sizeof(int));
    int fullest_row = 0, fullest_column = 0;
    for (uint32_t y = 0; y < height; y++) {
        for (uint32_t x = 0; x < width; x++) {
            if (fabs(grey_pixel(image, x, y) - background) > 20) {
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
        return 0;
    *face = (face_box){ left, top, right - left, bottom - top };
    return 1;
}

void estimate_eyes(const face_box *face, point *left, point *right)
{
    *left = (point){ face->left + 0.3f * face->width, face->top + 0.35f * face->height };
    *right = (point){ face->left + 0.7f * face->width, face->top + 0.35f * face->height };
}

/* Moves the eye to the middle of the pixels darker than halfway between the darkest one and the
 * mean of the square around it; fails when nothing there is clearly darker. */
static int find_eye(const grey_image *image, point *eye, float radius)
{
    int darkest = 255, count = 0;
    double sum = 0, x_sum = 0, y_sum = 0;
    for (float y = eye->y - radius; y <= eye->y + radius; y++) {
        for (float x = eye->x - radius; x <= eye->x + radius; x++) {
            int value = grey_pixel(image, x, y);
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
            if (grey_pixel(image, x, y) <= limit) {
                x_sum += (int)x;
                y_sum += (int)y;
                count++;
            }
        }
    }
    *eye = (point){ x_sum / count + 0.5f, y_sum / count + 0.5f };
    return 1;
}

/* Moves both eyes, each within a third of their distance; fails when either has no dark spot. */
int find_eyes(const grey_image *image, point *left, point *right)
{
    float radius = hypotf(right->x - left->x, right->y - left->y) / 3;
    return find_eye(image, left, radius) && find_eye(image, right, radius);
}

/* The standard deviation of the pixels in the rectangle, and their mean. */
double deviation(const grey_image *image, float left, float top, float right, float bottom, double *mean)
{
    double sum = 0, squares = 0;
    int count = 0;
    for (float y = top; y <= bottom; y++) {
        for (float x = left; x <= right; x++) {
            int value = grey_pixel(image, x, y);
            sum += value;
            squares += (double)value * value;
            count++;
        }
    }
    *mean = count > 0 ? sum / count : 0;
    return count > 0 ? sqrt(fmax(0, squares / count - *mean * *mean)) : 0;
}

/* The crop spans one eye distance either side of the eyes' middle, from three quarters of it
 * above the eyes to one and three quarters below; fails on a flat crop. */
int eye_crop(const grey_image *image, point left, point right, float *cells)
{
    float across_x = right.x - left.x, across_y = right.y - left.y;
    float center_x = (left.x + right.x) / 2, center_y = (left.y + right.y) / 2;
    double sum = 0, squares = 0;
    for (int row = 0; row < CROP_SIDE; row++) {
        for (int column = 0; column < CROP_SIDE; column++) {
            float u = -1 + 2.0f * column / (CROP_SIDE - 1), v = -0.75f + 2.5f * row / (CROP_SIDE - 1);
            cells[row * CROP_SIDE + column] = grey_pixel(image, center_x + across_x * u - across_y * v, center_y + across_y * u + across_x * v);
            sum += cells[row * CROP_SIDE + column];
        }
    }
    for (int i = 0; i < CROP_CELLS; i++) {
        cells[i] -= sum / CROP_CELLS;
        squares += cells[i] * cells[i];
    }
    for (int i = 0; i < CROP_CELLS && squares > 0; i++)
        cells[i] /= sqrt(squares);
    return squares > 0;
}

float correlate(const float *first, const float *second)
{
    double correlation = 0;
    for (int i = 0; i < CROP_CELLS; i++)
        correlation += first[i] * second[i];
    return correlation > 0 ? (float)(correlation > 1 ? 1 : correlation) : 0;
}
