/* Face finding and matching on 8-bit grey images, shared by the native engine stand-ins
 * (stubs/FRSClient and stubs/FRsdk), which are built with it. */
#include <stdint.h>

#define CROP_SIDE 16
#define CROP_CELLS (CROP_SIDE * CROP_SIDE)

typedef struct { float x, y; } point;
typedef struct { const uint8_t *pixels; uint32_t width, height, stride; } grey_image;
typedef struct { float left, top, width, height; } face_box;

int grey_pixel(const grey_image *image, float x, float y);
int find_face(const grey_image *image, face_box *face);
void estimate_eyes(const face_box *face, point *left, point *right);
int find_eyes(const grey_image *image, point *left, point *right);
double deviation(const grey_image *image, float left, float top, float right, float bottom, double *mean);
int eye_crop(const grey_image *image, point left, point right, float *cells);
float correlate(const float *first, const float *second);
