/*
 * Wraps a numeric reply status with implicit conversions to and from int and HttpStatusCode, so a
 * status can be assigned from or to either. Equality, hashing and text all use the number alone.
 */
using System;
using System.Net;

namespace Syrenix.SDK.Remote
{
    /// <summary>
    /// The status of a remote reply. Callers compare it with plain numbers and with
    /// HttpStatusCode alike, so it converts both ways to both.
    /// </summary>
    public struct HttpStatus : IEquatable<HttpStatus>
    {
        private readonly int value;

        public HttpStatus(int value)
        {
            this.value = value;
        }

        public static implicit operator int(HttpStatus status)
        {
            return status.value;
        }

        public static implicit operator HttpStatus(int value)
        {
            return new HttpStatus(value);
        }

        /// <summary>
        /// Any number converts, including numbers HttpStatusCode does not name; the enum value then
        /// just carries the number.
        /// </summary>
        public static implicit operator HttpStatusCode(HttpStatus status)
        {
            return (HttpStatusCode)status.value;
        }

        public static implicit operator HttpStatus(HttpStatusCode code)
        {
            return new HttpStatus((int)code);
        }

        public static bool operator ==(HttpStatus left, HttpStatus right)
        {
            return left.value == right.value;
        }

        public static bool operator !=(HttpStatus left, HttpStatus right)
        {
            return left.value != right.value;
        }

        public bool Equals(HttpStatus other)
        {
            return value == other.value;
        }

        public override bool Equals(object obj)
        {
            return obj is HttpStatus && Equals((HttpStatus)obj);
        }

        public override int GetHashCode()
        {
            // Equal statuses have equal numbers, so the number itself is a consistent hash.
            return value;
        }

        public override string ToString()
        {
            // Gives the number, for example "200", not the enum name "OK".
            return value.ToString();
        }
    }
}
