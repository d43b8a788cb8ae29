/*
 * A fixed-capacity byte ring buffer that queues incoming bytes for a reader to take out in chunks.
 * front marks the oldest byte, rear the slot for the next one, and data_size tells a full buffer
 * from an empty one when the two indexes meet. Push copies into free space and splits the copy in
 * two when it runs past the end of the array; Pop removes bytes the same way, and ReadOffsetData
 * copies them without removing. The methods that change front, rear or data_size do so under
 * lock(this), and the private length helpers lock again, which works because Monitor locks are
 * reentrant.
 */
using System;

namespace Util
{
    public class CircularQueue   //TCP 데이터 버퍼 큐
    {
        /// <summary>
        /// Stays null when the constructor gets a size of 0 or less, leaving capacity 0 so every
        /// Push and Pop returns false.
        /// </summary>
        private byte[] buffer = null;
        /// <summary>
        /// Index of the oldest queued byte.
        /// </summary>
        private int front = 0;
        /// <summary>
        /// Index where the next pushed byte goes; wraps to 0 at buffer_size.
        /// </summary>
        private int rear = 0;
        private int buffer_size = 0;
        /// <summary>
        /// Number of queued bytes, 0 to buffer_size; needed because front == rear both when empty
        /// and when full.
        /// </summary>
        private int data_size = 0;

        public int BufferSize
        {
            get { return buffer_size; }
        }

        public int DataSize()
        {
            int recv_size = 0;
            lock (this)
            {
                recv_size = data_size;
            }
            return recv_size;
        }

        public int GetEmptySize()
        {
            lock (this)
            {
                return (buffer_size - data_size);
            }
        }

        public CircularQueue(int size)
        {
            front = 0;
            rear = 0;
            data_size = 0;

            if (size > 0)
            {
                buffer = new byte[size];
                buffer_size = size;
            }
        }

        // --1 데이터가 비었으면 true아니면 false
        public bool IsEmpty()
        {
            lock (this)
            {
                if (data_size == 0)
                    return true;
                return false;
            }
        }

        //  -- 2 데이터가 가득 찼으면 true 아니면 false
        public bool IsFull()
        {
            lock (this)
            {
                if (data_size >= buffer_size)
                    return true;
                return false;
            }
        }

        // -- 3
        public bool SetBuffer(int size)
        {
            // A non-positive size is refused and the old storage and data stay; otherwise all
            // queued data is dropped with the old array.
            if (size <= 0)
                return false;

            lock (this)
            {
                buffer = null;
                buffer = new byte[size];
                front = 0;
                rear = 0;
                data_size = 0;
                buffer_size = size;
            }
            return true;
        }

        // -- 3.1 뒤
        private int GetLengthRearToInsertable()
        {
            // Free bytes writable from rear without wrapping. With capacity 10: front 3 and rear 7
            // give 3 (indexes 7 to 9), and Push puts the rest at 0; front 7 and rear 3 give 4,
            // stopping at front.
            int length = 0;
            lock (this)
            {
                // Equal indexes mean full when data_size is positive and empty otherwise; offering
                // the whole array from rear when empty fits because Pop and Clear reset both
                // indexes to 0 once the queue empties.
                if (front == rear)
                {
                    if (data_size > 0)
                        length = 0;
                    else
                        length = buffer_size;
                }
                else if (front > rear)
                    length = front - rear;
                else
                    length = buffer_size - rear;
            }
            return length;
        }

        // -- 3.2
        private int GetLengthFrontToReadable()
        {
            // Bytes readable from front before the end of the array or rear. A full buffer of 10
            // with front 6 gives 4, and Pop reads the remaining bytes from index 0.
            int length = 0;
            lock (this)
            {
                if (front == rear)
                {
                    if (data_size > 0)
                        length = buffer_size - front;
                    else
                        length = 0;
                }
                else if (front > rear)
                    length = buffer_size - front;
                else
                    length = rear - front;
            }
            return length;
        }

        // -- 5
        public bool Push(byte[] source, int offset, int length)
        {
            // Copies all length bytes from source at offset, or none: the call returns false
            // without change if the source range is short or the free space is smaller than
            // length.
            bool ret = false;
            if (source == null)
                return ret;

            if (length <= 0)
                return ret;

            if (source.Length < offset + length)
                return ret;

            lock (this)
            {
                int empty_length = buffer_size - data_size;
                if (empty_length >= length)
                {
                    // Example with capacity 10: rear 8 and length 5 give 2 contiguous slots at 8
                    // and 9, the other 3 go to 0 through 2, and rear becomes 13 % 10 = 3.
                    int length_rear_insert = GetLengthRearToInsertable();
                    if (length_rear_insert >= length)
                    {
                        Buffer.BlockCopy(source, offset, buffer, rear, length);
                    }
                    else
                    {
                        Buffer.BlockCopy(source, offset, buffer, rear, length_rear_insert);
                        int remaining = length - length_rear_insert;
                        Buffer.BlockCopy(source, offset + length_rear_insert, buffer, 0, remaining);
                    }
                    rear = (rear + length) % buffer_size;
                    data_size = data_size + length;
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// buffer에 데이터를 넣는다.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public bool Push(byte[] data, int size)
        {
            // Same as the other Push with the copy starting at index 0 of data, which must hold at
            // least size bytes.
            bool ret = false;
            if (data == null)
                return ret;

            if (size <= 0)
                return ret;

            lock (this)
            {
                int empty_length = buffer_size - data_size;
                if (empty_length >= size)   // buffer에 넣을수 있는 사이즈 보다 큽니다.
                {
                    // 버퍼에 남을 수 있는 공간을 GET
                    int length_rear_insert = GetLengthRearToInsertable();   
                    if (length_rear_insert >= size)
                    {
                        Buffer.BlockCopy(data, 0, buffer, rear, size);
                    }
                    else
                    {
                        Buffer.BlockCopy(data, 0, buffer, rear, length_rear_insert);
                        int remaining = size - length_rear_insert;
                        Buffer.BlockCopy(data, length_rear_insert, buffer, 0, remaining);
                    }
                    rear = (rear + size) % buffer_size;
                    data_size = data_size + size;
                    ret = true;
                }
            }
            return ret;
        }

        // -- 6 큐에 있는 데이터 빼내는 부분
        public bool Pop(byte[] pop_buffer, int buffer_offset, int size)
        {
            // Removes exactly size bytes into pop_buffer starting at buffer_offset, or nothing if
            // fewer than size are queued.
            bool ret = false;
            int length_front_read = 0;
            int remaining = 0;

            if (pop_buffer == null)
                return false;

            if (size <= 0)
                return false;

            lock (this)
            {
                if (data_size >= size)
                {
                    length_front_read = GetLengthFrontToReadable();
                    if (length_front_read >= size)
                    {
                        Buffer.BlockCopy(buffer, front, pop_buffer, buffer_offset, size);
                    }
                    else
                    {
                        Buffer.BlockCopy(buffer, front, pop_buffer, buffer_offset, length_front_read);
                        remaining = size - length_front_read;
                        Buffer.BlockCopy(buffer, 0, pop_buffer, buffer_offset + length_front_read, remaining);
                    }
                    data_size -= size;
                    // Resetting both indexes once empty keeps the empty case at index 0, which
                    // GetLengthRearToInsertable relies on when it offers the whole array.
                    if (data_size == 0)
                    {
                        front = 0;
                        rear = 0;
                    }
                    else
                    {
                        front = (front + size) % buffer_size;
                    }
                    ret = true;
                }
            }
            return ret;
        }

        // -- 7 Clear()
        public void Clear()
        {
            // Discards queued data by resetting the indexes and count; the capacity stays.
            lock (this)
            {
                buffer.Initialize();
                front = 0;
                rear = 0;
                data_size = 0;
            }
        }

        /// <summary>
        /// 큐에 있는 데이터를 offset 만큼 이동 시켜 읽어들임 , 데이터는 그대로 있음
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="read_size"></param>
        /// <param name="data"></param>
        /// <param name="buffer_size"></param>
        /// <returns></returns>
        public bool ReadOffsetData(int offset, int read_size, byte[] data, int buffer_size)
        {
            // Copies read_size bytes starting offset bytes past front, leaving front and data_size
            // unchanged. The buffer_size parameter is the caller's capacity for data and hides the
            // field; read_size must not exceed it, and offset must be below it as well as below
            // data_size.
            if (data == null)
                return false;
            if (read_size <= 0)
                return false;
            if (read_size > buffer_size)
                return false;
            if (buffer_size <= 0)
                return false;
            if (data_size <= 0)
                return false;
            if (offset < 0)
                return false;
            if (offset >= data_size)
                return false;
            if (offset >= buffer_size)
                return false;
            if (offset + read_size > data_size)
                return false;

            int length_front_read = 0;
            int index = 0;

            lock (this)
            {
                // With rear past front the data is one run, so the checks above already keep the
                // copy inside it.
                if (rear > front)
                {
                    Buffer.BlockCopy(buffer, front + offset, data, 0, read_size);
                }
                else
                {
                    // Otherwise the data wraps or fills the array. If offset reaches past the run
                    // from front to the end, the start wraps by this.buffer_size, the field rather
                    // than the parameter, and the read is contiguous. Example with capacity 10,
                    // front 7, rear 4: offset 4 gives a run of 3 − 4 = −1, so index 11 − 10 = 1;
                    // offset 1 with read_size 4 copies 2 bytes from 8 and 2 from 0.
                    index = front + offset;
                    length_front_read = GetLengthFrontToReadable() - offset;
                    if (length_front_read <= 0)
                    {
                        index -= this.buffer_size;
                        length_front_read = read_size;
                    }
                    if (length_front_read >= read_size)
                        Buffer.BlockCopy(buffer, index, data, 0, read_size);
                    else
                    {
                        Buffer.BlockCopy(buffer, index, data, 0, length_front_read);
                        Buffer.BlockCopy(buffer, 0, data, length_front_read, read_size - length_front_read);
                    }
                }
            }
            return true;
        }

    }
}
